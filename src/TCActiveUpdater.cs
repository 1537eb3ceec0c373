/*
 * Each frame, tints the text through ChangeColour with TC_OnColour while traction control reads
 * active, and keeps the default colour otherwise or in edit mode.
 */
using UnityEngine;

public class TCActiveUpdater : UpdateTextData 
{
	public Color TC_OnColour = Color.red;  // Displayed when the traction control is active

	void Update () 
	{
		if(EditMenuController.bIsEditMode)
		{
			ResetToDefaultColour();
			return;
		}

        bool bTCActive = DataAccessor.TCActive;
		if(bTCActive)
		{
			ChangeColour(TC_OnColour, false);
		}
		else
		{
			ResetToDefaultColour();
		}
	}
}
