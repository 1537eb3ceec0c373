/*
 * Shows the track temperature in the selected temperature units, rounded to whole units, or a
 * fixed "29" while the edit menu is open.
 */
using Shared;
using UnityEngine;
public class TrackTempUpdater : UpdateTextData
{

    void Update()
    {
        // update text
        if(EditMenuController.bIsEditMode)
        {
            TextString = "29";
            return;
        }
            
        TextString = Conversions.DegreesToTempUnits(DataAccessor.TrackTemperature).ToString("#0");
    }
}
