/*
 * Draws a vertical throttle bar whose height follows DataAccessor.Throttle each frame; Start sets
 * the bar and background colours once and shows the background only when bShowBackground is set.
 */
using UnityEngine;

public class ThrottleUpdater : MonoBehaviour
{
    public GameObject ThrottleBar;
    public GameObject BackgroundBar;
    public bool bShowBackground;
    public Color BackgroundColour;
    public Color BarColour = Color.green;

	// Use this for initialization
	void Start ()
    {
        ThrottleBar.gameObject.GetComponent<Renderer>().material.color = BarColour;
        BackgroundBar.gameObject.GetComponent<Renderer>().material.color = BackgroundColour;
        BackgroundBar.SetActive(bShowBackground);
    }
	
	// Update is called once per frame
	void Update ()
    {        
        // Only the Y scale tracks the throttle value, at four times its size. For example, a
        // throttle value of 1 gives a Y scale of 4.0.
        ThrottleBar.transform.localScale = new Vector3(0.8f, DataAccessor.Throttle * 4.0F, 1.0f); 
    }
}
