/*
 * Shows the pressure of the one tyre chosen by TargetTyre, converted from kPa to the selected
 * pressure units and rounded to a whole number. While the edit menu is open it shows a fixed "100"
 * instead of live data.
 */
using Shared;
using UnityEngine;
public class TyrePressureUpdater : UpdateTextData
{
    // public enums
    public enum TyreType
    {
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
            // Returning here skips the live data read while the layout is being edited.
            TextString = "100";
            return;
        }

        // choose target tyre
        float TargetPressure = 0f;

        // Each of the four enum values picks one accessor. The 0 default would only remain for a
        // value outside the enum.
        if(TargetTyre == TyreType.FrontLeft)
        {
            TargetPressure = DataAccessor.TyrePressure_FL;
        }
        else if(TargetTyre == TyreType.FrontRight)
        {
            TargetPressure = DataAccessor.TyrePressure_FR;
        }
        else if(TargetTyre == TyreType.RearLeft)
        {
            TargetPressure = DataAccessor.TyrePressure_RL;
        }
        else if(TargetTyre == TyreType.RearRight)
        {
            TargetPressure = DataAccessor.TyrePressure_RR;
        }

        // set text value
        TextString = Conversions.KPAToPressureUnits(TargetPressure).ToString("##0");
    }
}
