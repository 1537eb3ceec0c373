/*
 * Shows the P2P state from DataAccessor.PTP as a coloured indicator and can also show
 * DataAccessor.PTPNum as text. Init shows or hides the indicator and moves and scales it to one of
 * two marker transforms, depending on whether the number is shown. Update then toggles the
 * indicator and sets its colour each frame.
 */
using UnityEngine;

public class P2PUpdater : MonoBehaviour
{
    public bool bDisplayIndicator = true;
    public bool bDisplayNumber = false;
    public Color P2PAvailableColour;
    public Color P2POpenColour;
    public GameObject P2PIndicator;
    public UpdateTextData P2PNumber;
    public Transform normalTrans;
    public Transform numberTrans;
  
	// Use this for initialization
	void Start () {
        Init();
	}

    public void Init()
    {        
        P2PIndicator.SetActive(bDisplayIndicator);

        if(bDisplayNumber)
        {
            // The indicator takes the marker's world position but its local scale.
            P2PIndicator.transform.position = numberTrans.transform.position;
            P2PIndicator.transform.localScale = numberTrans.transform.localScale;
            P2PNumber.gameObject.SetActive(true);
            return;
        }

        P2PIndicator.transform.position = normalTrans.transform.position;
        P2PIndicator.transform.localScale = normalTrans.transform.localScale;
        P2PNumber.gameObject.SetActive(false);
    }

    void Update()
    {
        int p2pState = DataAccessor.PTP;
        if(bDisplayNumber)
        {            
            P2PNumber.TextString = DataAccessor.PTPNum.ToString();
        }
 
        // State 0 hides the indicator and any other state shows it, but only while
        // bDisplayIndicator is set.
        if(bDisplayIndicator)
        {
            if (p2pState == 0)
            {
                P2PIndicator.SetActive(false);
            }
            else
            {
                P2PIndicator.SetActive(true);
            }
        }
        
        // Only states 1 and 2 set the colour; any other state keeps the last colour set.
        if (p2pState == 1)
        {
            P2PIndicator.GetComponent<Renderer>().material.color = P2PAvailableColour;
        }
        else if (p2pState == 2)
        {
            P2PIndicator.GetComponent<Renderer>().material.color = P2POpenColour;
        }
    }
}
