/*
 * Shows the hint text on the first enable only, then saves an ES2 "hintdash" flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionHint : MonoBehaviour
{
	public Text HintText;
	// Use this for initialization
	void OnEnable ()
	{
		if(!ES2.Exists("hintdash"))
		{
				HintText.gameObject.SetActive(true);
				ES2.Save(true,"hintdash");
		}
	}
}
