using UnityEngine;

/// <summary>
/// Shows the DRS indicator and, optionally, the number of DRS activations left. Indicator colour
/// follows DataAccessor.DRS: 1 is available, 2 is open.
/// </summary>
public class DRSUpdater : MonoBehaviour 
{
	public Color DRSAvailableColour;  // When the drs is available to use
	public Color DRSOpenColour;       // When the drs has been activated

	public GameObject DRSIndicator;

	public UpdateTextData DRSNumber;        //The Number of DRS zones left
	public bool bDisplayIndicator = true;   //If the drs on label should be shown
	public bool bDisplayNumber;             //If the number of drs activations should be shown

	public Transform normalTrans;
	public Transform numberTrans;

	void Start()
	{
		Init();
	}

	/// <summary>
	/// Call again after changing bDisplayIndicator or bDisplayNumber. It moves the indicator to the
	/// placeholder for the chosen layout, copying both position and scale.
	/// </summary>
	public void Init()
	{
		DRSIndicator.SetActive(bDisplayIndicator);
		if(bDisplayNumber == true)
		{
			DRSIndicator.transform.position = numberTrans.transform.position;
			DRSIndicator.transform.localScale = numberTrans.transform.localScale;
			DRSNumber.gameObject.SetActive(true);
		}
		else
		{
			DRSIndicator.transform.position = normalTrans.transform.position;
			DRSIndicator.transform.localScale = normalTrans.transform.localScale;
			DRSNumber.gameObject.SetActive(false);
		}
	}

	void Update () 
	{
		int drsState = DataAccessor.DRS;
		if(bDisplayNumber == true)
		{
			int drsNum = DataAccessor.DRSNum;
			// Counts above 100 are shown as "*" rather than as a figure.
			if(drsNum > 100)
			{
				DRSNumber.TextString = "*";
			}
			else
			{
				DRSNumber.TextString = drsNum.ToString();
			}
		}

		if(bDisplayIndicator == true)
		{
			// State 0 hides the indicator. Any other state shows it, but only when the indicator
			// option is on.
			if(drsState == 0)
			{
				DRSIndicator.SetActive(false);
			}
			else
			{
				DRSIndicator.SetActive(true);
			}
		}

		// Any state other than 1 or 2 leaves the colour unchanged from the last frame. The colour
		// is set even while the indicator is hidden.
		if(drsState == 1)
		{
			DRSIndicator.GetComponent<Renderer>().material.color = DRSAvailableColour;
		}
		else if(drsState == 2)
		{
			DRSIndicator.GetComponent<Renderer>().material.color = DRSOpenColour;
		}
	}
}
