/*
 * Shows the demo info panel only on the first start, then saves an ES2 "hintdemo" flag; the OK
 * button hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoInfo : MonoBehaviour
{
	public GameObject DemoInfoPanel;
    private void Start()
    {
			if(!ES2.Exists("hintdemo"))
			{
				DemoInfoPanel.SetActive(true);
				ES2.Save(true,"hintdemo");
			}
			else
				DemoInfoPanel.SetActive(false);
	}

	public void OnOkButton()
    {
		DemoInfoPanel.SetActive(false);
	}

}
