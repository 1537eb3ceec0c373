using UnityEngine;

public class ColourTrayPanel : MonoBehaviour 
{

	
	public uCPf.ColorPicker colorPicker;
	private bool updateRequired;
		
	public static BaseColourWidget CallingColourWidget;

	/// <summary>
	/// Applied a frame later because the picker does not redraw when its colour is set during the
	/// click.
	/// </summary>
	void LateUpdate()
	{	
		if(updateRequired == true)
		{
			colorPicker.UpdateUI();	// have found that it wont update straight away off click but in lateupdate it works
			updateRequired = false;
		}
	}

	public void SetColour(Color col)
	{
		colorPicker = gameObject.GetComponentInChildren<uCPf.ColorPicker>();
		colorPicker.color = col;
		updateRequired = true;	// force the colour to update
	}

	/// <summary>
	/// Finds only an active panel, so calling this when none is open throws.
	/// </summary>
	public static void CloseColourTrayPanel()
	{
		FindObjectOfType<ColourTrayPanel>().gameObject.SetActive(false);
	}

	public void CloseColourTrayPanelNS()	// need to call no static function from button as Unity events do not call static functions
	{
		CloseColourTrayPanel();
	}
}
