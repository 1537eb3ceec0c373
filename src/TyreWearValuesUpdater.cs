/*
 * Shows the wear of the one tyre chosen by TargetTyre as a whole-number percentage. A Placeholder
 * target never writes text.
 */
using Shared;
using UnityEngine;
public class TyreWearValuesUpdater : UpdateTextData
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
            // Edit mode shows "100" for real tyres and leaves Placeholder text unchanged.
            if (TargetTyre != TyreType.Placeholder)
            {
                TextString = "100";
            }

            return;
        }

        // choose target tyre
        float TargetWearValue = 0f;

        if (TargetTyre == TyreType.FrontLeft)
        {
            TargetWearValue = DataAccessor.TyreWear_FL;
        }
        else if (TargetTyre == TyreType.FrontRight)
        {
            TargetWearValue = DataAccessor.TyreWear_FR;
        }
        else if (TargetTyre == TyreType.RearLeft)
        {
            TargetWearValue = DataAccessor.TyreWear_RL;
        }
        else if (TargetTyre == TyreType.RearRight)
        {
            TargetWearValue = DataAccessor.TyreWear_RR;
        }

        // set text value
        if (TargetTyre != TyreType.Placeholder)
        {
            // Wear is read as a fraction and scaled to a percentage, so 0.934 shows as "93".
            TextString = (TargetWearValue * 100f).ToString("##0");
        }
    }
}
