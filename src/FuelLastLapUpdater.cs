/*
 * Shows the fuel used on the last lap, in fuel units, with PrecisionPlaces decimals, or "-" when
 * it is not positive.
 */
using UnityEngine;
using Shared;

public class FuelLastLapUpdater : UpdateTextData 
{
	public int PrecisionPlaces = 2;
	string formatString = "";

	void Update () 
	{
		// Rebuilt each frame, so a precision change from the edit panel shows at once.
		formatString = Formatting.GetFormatStringForPrecision(PrecisionPlaces);
		if(EditMenuController.bIsEditMode)
		{
			TextString = formatString;
			return;
		}
		
        float lapUsed = Conversions.LitresToFuelUnits(DataAccessor.LitresLastLap);


        if(lapUsed <=0)
        {
            TextString = "-";
        }
        else
        {
            TextString = lapUsed.ToString(formatString);
        }
	}
}
