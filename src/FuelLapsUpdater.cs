/*
 * Shows fuel divided by average litres per lap; with bDeltaToFinish and a known lap total, shows
 * the margin against laps left instead, green if positive and red otherwise, including exactly 0.
 */
using UnityEngine;

public class FuelLapsUpdater : UpdateTextData 
{
    public bool bDeltaToFinish = false;

	void Update () 
	{
		if(EditMenuController.bIsEditMode)
		{
			TextString = "30";
			return;
		}
		
		float lapAvg = DataAccessor.LitresPerLap;
        if(lapAvg <=0)
        {
            TextString = "-";
        }
        else
        {
            float fLaps = DataAccessor.Fuel/lapAvg;

            if(DataAccessor.TotalLaps > 0 && bDeltaToFinish == true)
            {
                // Laps left counts the current lap's fraction as driven: 20 total, 12 completed
                // and 0.4 into the lap gives 7.6, so 8.1 laps of fuel shows "+0.5".
                float laps = DataAccessor.TotalLaps - (DataAccessor.CompletedLaps + DataAccessor.PlayerDistanceIntoLap);
                float diff = fLaps - laps;
                if(diff > 0)
                {
                    TextString = "+" + diff.ToString("0.0");
                    ChangeColour(Color.green);
                }
                else
                {
                    TextString = diff.ToString("0.0");
                    ChangeColour(Color.red);
                }
            }
            else
            {
                string fuel = fLaps < 10 ? fLaps.ToString("0.0") : fLaps.ToString("##0");
                TextString = fuel;
                ResetToDefaultColour();
            }
        }
	}
}
