/*
 * Shows the gear as text, with NeutralString for 0 and "R" for -1; with bShiftAlarm on, it tints
 * the text when rpm over max rpm reaches the shift point.
 */
using System;
using UnityEngine;

public class GearUpdater : UpdateTextData 
{
	public bool bShiftAlarm = false;
	public Color ShiftAlarmColour = Color.red;
	public string NeutralString = "-";

	void Update () 
	{
		if(EditMenuController.bIsEditMode)
		{
			TextString = "6";
			ResetToDefaultColour();
			return;
		}

		int gear = DataAccessor.Gear;
		
		string gearString = String.Empty;
		if(gear == 0)
		{
			gearString = NeutralString;
		}
		else if(gear == -1)
		{
			gearString = "R";
		}
		else
		{
			gearString = gear.ToString();
		}
		TextString = gearString;
		
		if(bShiftAlarm)
		{
			// For example, 7200 of 8000 rpm gives 0.9, which meets a 0.9 shift point.
			float lerper = (float)DataAccessor.Rpm/(float)DataAccessor.MaxRPM;
			if(lerper >= DashboardSettings.RPMShiftPoint)
			{
				ChangeColour(ShiftAlarmColour);
			}
			else
			{
				ResetToDefaultColour();
			}
		}
	}
}
