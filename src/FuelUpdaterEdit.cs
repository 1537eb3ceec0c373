/*
 * Edit panel for the selected item's FuelUpdater: enabling copies the alarm flag and colour into
 * the toggle and colour widget, and disabling writes both back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FuelUpdaterEdit : MonoBehaviour 
{
	public Toggle FuelAlarmToggle;
	public DefaultColourWidget FuelAlarmColour;

	FuelUpdater GetFuelUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<FuelUpdater>();
	}

	// Use this for initialization
	void OnEnable () 
	{
		FuelUpdater fuel = GetFuelUpdater();
		FuelAlarmToggle.isOn = fuel.bShowAlarm;
        FuelAlarmColour.SetColour(fuel.AlarmColour);		
	}

	void OnDisable () 
	{
		FuelUpdater fuel = GetFuelUpdater();
        fuel.bShowAlarm = FuelAlarmToggle.isOn;
        fuel.AlarmColour = FuelAlarmColour.CurrentColour;
    }
}
