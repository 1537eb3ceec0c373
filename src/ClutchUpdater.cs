/*
 * Draws a vertical clutch bar whose height follows DataAccessor.Clutch each frame; Start sets the
 * bar and background colours once and shows the background only when bShowBackground is set.
 */
using UnityEngine;

public class ClutchUpdater : MonoBehaviour
{
    public GameObject ClutchBar;
    public GameObject BackgroundBar;
    public bool bShowBackground;
    public Color BackgroundColour;
    public Color BarColour = Color.blue;

	// Use this for initialization
	void Start ()
    {        
        ClutchBar.gameObject.GetComponent<Renderer>().material.color = BarColour;
        BackgroundBar.gameObject.GetComponent<Renderer>().material.color = BackgroundColour;
        BackgroundBar.SetActive(bShowBackground);
    }
	
	// Update is called once per frame
	void Update ()
    {        
       // Only the Y scale tracks the clutch value, at four times its size. For example, a clutch
       // value of 0.25 gives a Y scale of 1.0.
       ClutchBar.transform.localScale = new Vector3(0.8f, DataAccessor.Clutch * 4.0F, 1.0f);
    }
}
