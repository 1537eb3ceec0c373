/*
 * Edit panel for the selected item's SolidBarBase. Start fills the toggle, colour widget and
 * height field once, and OnDisable writes them back, then calls Init so the new colour and bar
 * height take effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarEdit : MonoBehaviour
{
	public Toggle IgnoreGlobalToggle;
	public DefaultColourWidget CustomColourWidget;
	public InputField BarHeight;
	
	private SolidBarBase GetRPMSolidBarBase()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<SolidBarBase>();
	}

	void Start ()
	{
		SolidBarBase script = GetRPMSolidBarBase();
		
		IgnoreGlobalToggle.isOn = script.bIgnoreGlobal;
		CustomColourWidget.SetColour(script.CustomColour);
		BarHeight.text = script.BarHeight.ToString();
	}

	void OnDisable()
	{
		SolidBarBase script = GetRPMSolidBarBase();
		
		script.bIgnoreGlobal = IgnoreGlobalToggle.isOn;
		script.CustomColour = CustomColourWidget.CurrentColour;
		script.BarHeight = float.Parse(BarHeight.text);
		
		script.Init();
	}
}
