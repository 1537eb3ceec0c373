/*
 * Shows the oil temperature in the configured temperature unit. When bShowWarning is set, the text
 * turns WarnColour above WarningLevel and returns to its default colour otherwise.
 */
using Shared;
using UnityEngine;

public class OilTempUpdater : UpdateTextData
{
    public bool bShowWarning;
    public float WarningLevel = 130;
    public Color WarnColour = Color.red;

    private void Update()
    {
        if (EditMenuController.bIsEditMode)
        {
            TextString = "100";
            return;
        }
        float tempUnit = Conversions.DegreesToTempUnits(DataAccessor.OilTemp);
        // "##0" shows no decimals. For example, 98.6 shows as "99".
        TextString = tempUnit.ToString("##0");
        if (bShowWarning)
        {
            if (tempUnit > WarningLevel)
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
