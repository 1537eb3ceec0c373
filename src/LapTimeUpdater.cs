using UnityEngine;

	// updates current laptime, that is the time only for this lap
	//
	public class LapTimeUpdater : UpdateTextData 
	{
		public int PrecisionPlaces = 3;

		// the amount of time before we switch back to lap record, to prevent going into 'negatives'
		public float PreviousLapSeconds = 15f;

		void Update()
		{
			if (EditMenuController.bIsEditMode)
			{
				// Fixed sample time so the precision setting can be previewed while editing.
				TextString = Formatting.SecondsToTimeString(371.13f, this.PrecisionPlaces);
			    return;
			}
			// we don't want to go into negatives so hold on to previous for a few seconds
			if (DataAccessor.LapTimeCurrentF < PreviousLapSeconds && DataAccessor.CompletedLaps > 0 && DataAccessor.lapTimePrevious > 0)
			{
				TextString = Formatting.SecondsToTimeString(DataAccessor.lapTimePrevious, this.PrecisionPlaces);
			}
			else
			{
				TextString = Formatting.SecondsToTimeString(DataAccessor.LapTimeCurrentF, this.PrecisionPlaces);
			}
		}

	}
