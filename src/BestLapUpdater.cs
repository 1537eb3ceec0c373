using UnityEngine;


	// updates what the best lap time is
	//
	public class BestLapUpdater : UpdateTextData 
	{

		void Update()
		{
			if (EditMenuController.bIsEditMode)
			{
				TextString = "0:00:000";
			    return;
			}

			// Always three decimal places, whatever other widgets use.
			TextString = Formatting.SecondsToTimeString(DataAccessor.lapTimeBest, 3);
		}

	}
