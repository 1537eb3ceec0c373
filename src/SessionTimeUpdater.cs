/*
 * Shows the session time left via Formatting.GetStringForTime, or a zero placeholder while
 * editing.
 */
using UnityEngine;

	
	// updates session time
	//
	public class SessionTimeUpdater : UpdateTextData 
	{
		void Update()
		{
			if (EditMenuController.bIsEditMode)
			{
				TextString = "00:00:00";
			    return;
			}

			
			TextString = Formatting.GetStringForTime( DataAccessor.SessionTimeLeft );
		}

	}
