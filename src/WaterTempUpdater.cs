/*
 * Shows the water temperature in the selected units, rounded to a whole number. When bShowWarning
 * is set, the text turns WarnColour above WarningLevel and goes back to the default colour
 * otherwise.
 */
using Shared;
using UnityEngine;
public class WaterTempUpdater : UpdateTextData
{
    public bool bShowWarning;
    public float WarningLevel = 130f;
    public Color WarnColour = Color.red;


    void Update()
    {
        // update text
        if (EditMenuController.bIsEditMode)
        {
            TextString = "100";
            return;
        }

        float temp = Conversions.DegreesToTempUnits(DataAccessor.WaterTemp);
        TextString = temp.ToString("##0");

        // set warning
        if (bShowWarning)
        {
            // The comparison uses the converted value, so WarningLevel is in display units. A
            // level of 130 means 130° Fahrenheit when Fahrenheit is selected.
            if (temp > WarningLevel)
            {
                ChangeColour(WarnColour, false);
            }
            else
            {
                ResetToDefaultColour();
            }
        }
    }
}
