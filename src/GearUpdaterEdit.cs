/*
 * Edit panel for the selected item's GearUpdater: enabling fills the input field and toggle, and
 * the two event handlers write each change straight to the updater as it happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearUpdaterEdit : MonoBehaviour 
{
	public InputField NeutralStringInputField;
	public Toggle  ShiftAlarmToggle;
	
	GearUpdater GetGearUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<GearUpdater>();
	}
	
	// Use this for initialization
	void OnEnable () 
	{
		NeutralStringInputField.text = GetGearUpdater().NeutralString;
		ShiftAlarmToggle.isOn = GetGearUpdater().bShiftAlarm;
	}
	
	public  void OnEndEdit(string value)
	{
		GetGearUpdater().NeutralString = value;
	}

	public void OnShiftAlarmChange(bool value)
	{
		GetGearUpdater().bShiftAlarm = value;
	}
}
