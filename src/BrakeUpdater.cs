/*
 * Draws a vertical brake bar whose height follows DataAccessor.Brake each frame; Start sets the
 * bar and background colours once and shows the background only when bShowBackground is set.
 */
using UnityEngine;

public class BrakeUpdater : MonoBehaviour
{
    public GameObject BrakeBar;
    public GameObject BackgroundBar;
    public bool bShowBackground;
    public Color BackgroundColour;
    public Color BarColour = Color.red;

	// Use this for initialization
	void Start ()
    {
        BrakeBar.gameObject.GetComponent<Renderer>().material.color = BarColour;
        BackgroundBar.gameObject.GetComponent<Renderer>().material.color = BackgroundColour;
        BackgroundBar.SetActive(bShowBackground);
    }
	
	// Update is called once per frame
	void Update ()
    {        
        // Only the Y scale tracks the brake value, at four times its size. For example, a brake
        // value of 0.5 gives a Y scale of 2.0.
        BrakeBar.transform.localScale = new Vector3(0.8f, DataAccessor.Brake * 4.0F, 1.0f);        
    }
}
