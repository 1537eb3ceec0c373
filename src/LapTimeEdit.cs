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
			// float.Parse throws on empty or non-numeric text.
			lap.PreviousLapSeconds = float.Parse( PrevLapSecInput.text );
		}
		
		// Called by unity outside editor (Buttos)
		public void OnEndEditPrevLap(string val)
		{
			// ===========================
			// validate for numerical formatting in drop downs
			// ===========================
			float floatVal = float.Parse(val);
			
			// no negative values
			if (floatVal < 0)
			{
			    // Clamps the field text to 0; the value is only stored in OnDisable.
			    floatVal = 0;
			    PrevLapSecInput.text = "0";
			}
		}
	}
