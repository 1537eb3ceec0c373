/*
 * Each frame, keeps the demo canvas shown only while Main.bFullDataMode is off, calling SetActive
 * only when the state must change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DemoObject : MonoBehaviour
{
    public Canvas DemoCanvas;
    
    void Update ()
    {
	    if(Main.bFullDataMode && DemoCanvas.gameObject.activeSelf)
    		DemoCanvas.gameObject.SetActive(false);
	    else if (!Main.bFullDataMode && !DemoCanvas.gameObject.activeSelf)
    		DemoCanvas.gameObject.SetActive(true);		
	}

}
