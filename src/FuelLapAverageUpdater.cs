/*
 * Shows litres per lap with PrecisionPlaces decimals, or "-" in edit mode or when the average is
 * not positive.
 */
using UnityEngine;

public class FuelLapAverageUpdater : UpdateTextData 
{
	public int PrecisionPlaces = 2;
	string formatString = "";
	int lapcount = 0;

	void Update () 
	{
		formatString = Formatting.GetFormatStringForPrecision(PrecisionPlaces);

		if(EditMenuController.bIsEditMode)
		{
			TextString = "-";
			return;
		}

		float lapAvg = DataAccessor.LitresPerLap;

        if(lapAvg <=0)
        {
            TextString = "-";
        }
        else
        {
            // Because lapcount starts at 0, a positive average is written only once the
            // completed-lap count differs from it; until then the text keeps its last value.
            if(lapcount != DataAccessor.CompletedLaps)
            {
                lapcount = DataAccessor.CompletedLaps;
                TextString = lapAvg.ToString(formatString);
            }
        }
	}
}
