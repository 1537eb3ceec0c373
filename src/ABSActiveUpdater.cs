/*
 * Each frame, tints the text through ChangeColour with ABS_OnColour while the ABS reading is
 * active, and keeps the default colour otherwise or in edit mode.
 */
using UnityEngine;

public class ABSActiveUpdater : UpdateTextData 
{
	public Color ABS_OnColour = Color.red;  // Displayed when the abs device is active

	void Update () 
	{
		if(EditMenuController.bIsEditMode)
		{
			ResetToDefaultColour();
			return;
		}

		bool bABSActive = DataAccessor.ABSActive;
		if(bABSActive)
		{
			ChangeColour(ABS_OnColour, false);
		}
		else
		{
			ResetToDefaultColour();
		}
	}
}
