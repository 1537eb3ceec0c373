/*
 * Shows one brake temperature, picked by TargetTyre, converted to the current temperature units
 * and rounded to a whole number. In edit mode it shows 100 instead. With Placeholder as the
 * target, the text is not written in either mode.
 */
using UnityEngine;

public class BrakeTempUpdater : UpdateTextData
{
	public enum TyreType { Placeholder = 0, FrontLeft, FrontRight, RearLeft, RearRight }
	public TyreType TargetTyre;

	// Update is called once per frame
	void Update () 
	{
		if (EditMenuController.bIsEditMode)
		{
			if(TargetTyre != TyreType.Placeholder)
			{
				this.TextString = "100";
			}
			return;
		}

		float temp = 0;
		
		if (TargetTyre == TyreType.FrontLeft)
		{
			temp = DataAccessor.BrakeTemp_FL;
		}
		else if (TargetTyre == TyreType.FrontRight)
		{
			temp = DataAccessor.BrakeTemp_FR;
		}
		else if (TargetTyre == TyreType.RearLeft)
		{
			temp = DataAccessor.BrakeTemp_RL;
		}
		else if (TargetTyre == TyreType.RearRight)
		{
			temp = DataAccessor.BrakeTemp_RR;
		}

		if (TargetTyre != TyreType.Placeholder)
		{
			this.TextString = Shared.Conversions.DegreesToTempUnits(temp).ToString("##0");
		}
	}
}
