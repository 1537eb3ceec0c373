/*
 * Blinks DemoText for about ten seconds, once per app run, because the static HasBlinked flag
 * survives scene reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class DemoTransition : MonoBehaviour
{
	public Text DemoText;
	private static bool HasBlinked = false;

	// Use this for initialization
	void Start ()
	{
		if(!HasBlinked)
		{
			StartCoroutine(Blink(10f));
			HasBlinked = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	IEnumerator Blink(float waitTime)
	{
		var endTime = Time.time + waitTime;
		
		// Each pass takes one second, hidden then shown, so the text ends visible.
		while(Time.time < endTime)
		{
			DemoText.enabled = false;
			yield return new WaitForSeconds(.5f);
			DemoText.enabled = true;
			yield return new WaitForSeconds(.5f);
		}
	}
}
