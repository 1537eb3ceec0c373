/*
 * Shows the current RPM as a whole number, or 9999 while editing.
 */
using UnityEngine;

	public class RPMUpdater : UpdateTextData 
	{
		void Update()
		{
			if (EditMenuController.bIsEditMode)
			{
				TextString ="9999";
			    return;
			}

			int rpm = DataAccessor.Rpm;
			TextString = rpm.ToString("##0");
			
		}

	}
