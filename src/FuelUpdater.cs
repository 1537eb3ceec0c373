using UnityEngine;
using Shared;

/// <summary>
/// Shows the fuel level in display units, and can tint the text below the low-fuel threshold.
/// </summary>
public class FuelUpdater : UpdateTextData 
{
    public bool bShowAlarm = false;          // Do we want to change the colour of the text when the level is low
    public Color AlarmColour = Color.red;    // The colour of the text if it is showing the alarm

	void Update () 
	{
		if(EditMenuController.bIsEditMode)
		{
			TextString = "100";
			ResetToDefaultColour();
			return;
		}

		float fuelLevel = Conversions.LitresToFuelUnits(DataAccessor.Fuel);
		// Under 10 units one decimal is shown. Example: 7.25 shows as "7.3".
		if(fuelLevel < 10)
		{
			TextString = fuelLevel.ToString("0.0");
		}
		else
		{
			TextString = fuelLevel.ToString("##0");
		}

        if(bShowAlarm == true)
        {
            float maxFuel = DataAccessor.FuelCapacity;
            float lerperValue = 1.0f;

			// With no known capacity the colour is left as it was.
			if(maxFuel > 0) //avoid division by zero
            {
               	// Level is compared in litres against capacity, as a fraction. Example: 6 of 60 is
               	// 0.1.
               	lerperValue = DataAccessor.Fuel/maxFuel;
               	if(lerperValue < DashboardSettings.LowFuelWarning)
               	{
               		ChangeColour(AlarmColour);
               	}
               	else
               	{
               		ResetToDefaultColour();
               	}
			}
        }
	}
}
