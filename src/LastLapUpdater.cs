/*
 * Shows the previous lap time to three decimal places, or a placeholder while editing.
 */
using UnityEngine;

	
	// updates last lap time
	//
	public class LastLapUpdater : UpdateTextData 
	{

		void Update()
		{
			if (EditMenuController.bIsEditMode)
			{
				TextString = "0:00:000";
			    return;
			}

			TextString = Formatting.SecondsToTimeString(DataAccessor.lapTimePrevious, 3);
		}

	}
