/*
 * Each frame, shows ambient temperature in the current units as a whole number, or a fixed "25"
 * while editing.
 */
using UnityEngine;

public class AirTempUpdater : UpdateTextData 
{
    void Update()
    {
        if (EditMenuController.bIsEditMode)
        {
            TextString = "25";
            return;
        }
        TextString = (Shared.Conversions.DegreesToTempUnits(DataAccessor.AmbientTemperature)).ToString("#0");
    }
}
