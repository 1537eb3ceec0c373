using UnityEngine;
using UnityEngine.UI;


	public class LapTimeEdit : MonoBehaviour
	{
		public Dropdown PrecisionDropDown;
		public InputField PrevLapSecInput;
		

		private LapTimeUpdater GetLaptimeUpdater()
		{
			return EditMenuController.currSelectedItem.GetComponentInChildren<LapTimeUpdater> ();
		}

		void OnEnable() 
		{
			LapTimeUpdater lap = GetLaptimeUpdater();
			
			// enum values from 0 to 5
			PrecisionDropDown.value = (lap.PrecisionPlaces - 1);
			PrevLapSecInput.text = lap.PreviousLapSeconds.ToString();
		}

		void OnDisable() 
		{
			LapTimeUpdater lap = GetLaptimeUpdater();
			
			// enums from 1 to 6 - adjust to work properly with property
			lap.PrecisionPlaces = (PrecisionDropDown.value + 1);
			// An empty or non-numeric field leaves the setting as it was.
			if (float.TryParse( PrevLapSecInput.text, out float seconds )) lap.PreviousLapSeconds = seconds;
		}
		
		// Called by unity outside editor (Buttos)
		public void OnEndEditPrevLap(string val)
		{
			// ===========================
			// validate for numerical formatting in drop downs
			// ===========================
			// no negative values; text that is not a number is left as typed
			if (float.TryParse(val, out float floatVal) && floatVal < 0)
			{
			    // Clamps the field text to 0; the value is only stored in OnDisable.
			    floatVal = 0;
			    PrevLapSecInput.text = "0";
			}
		}
	}
