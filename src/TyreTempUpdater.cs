/*
 * Shows the temperature of the one tyre chosen by TargetTyre in the selected units, rounded to a
 * whole number. A Placeholder target never writes text, in edit mode or at runtime, so whatever
 * text it already had stays.
 */
using Shared;
using UnityEngine;
public class TyreTempUpdater : UpdateTextData
{
    // public enums
    public enum TyreType
    {
        Placeholder,
        FrontLeft,
        FrontRight,
        RearLeft,
        RearRight,
    }

    // public vars
    public TyreType TargetTyre;


    void Update()
    {
        // update text
        if (EditMenuController.bIsEditMode)
        {
            // Edit mode shows a fixed "100" for real tyres and leaves Placeholder text as it is.
            if (TargetTyre != TyreType.Placeholder)
            {
                TextString = "100";
            }

            return;
        }

        // choose target tyre
        float TargetTempC = 0f;

        // Placeholder matches no branch and keeps 0, but the guard below stops it from being
        // shown.
        if (TargetTyre == TyreType.FrontLeft)
        {
            TargetTempC = DataAccessor.TyreTemp_FL;
        }
        else if (TargetTyre == TyreType.FrontRight)
        {
            TargetTempC = DataAccessor.TyreTemp_FR;
        }
        else if (TargetTyre == TyreType.RearLeft)
        {
            TargetTempC = DataAccessor.TyreTemp_RL;
        }
        else if (TargetTyre == TyreType.RearRight)
        {
            TargetTempC = DataAccessor.TyreTemp_RR;
        }

        // set text value

        if (TargetTyre != TyreType.Placeholder)
        {
            // The value is read in Celsius and converted for display; "##0" gives whole numbers,
            // for example 87.6 shows as "88".
            TextString = Conversions.DegreesToTempUnits(TargetTempC).ToString("##0");
        }
    }
}
