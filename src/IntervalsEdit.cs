using UnityEngine;
using UnityEngine.UI;


	
	public class IntervalsEdit : MonoBehaviour
	{
		public Toggle ShowPlayerToggle;
		public Toggle ColourAheadBehindToggle;
		public InputField NumPlacesInput;
		public Dropdown PrecisionDropDown;
		

		private IntervalsUpdater GetIntervalsUpdater()
		{
			return EditMenuController.currSelectedItem.GetComponentInChildren<IntervalsUpdater> ();
		}

		void OnEnable() 
		{
			IntervalsUpdater intv = GetIntervalsUpdater();

			ShowPlayerToggle.isOn = intv.bShowPlayer;
			ColourAheadBehindToggle.isOn = intv.bColourAheadBehind;
			NumPlacesInput.text = intv.ShowNumPlaces.ToString();
			PrecisionDropDown.value = (intv.PrecisionPlaces - 1);
		}

		void OnDisable() 
		{
			IntervalsUpdater intv = GetIntervalsUpdater();

			intv.bShowPlayer = ShowPlayerToggle.isOn;
			intv.bColourAheadBehind = ColourAheadBehindToggle.isOn;
			// An empty or non-numeric field leaves the number as it was; OnEndEditNumPlaces clamps
			// a number to 1..50 beforehand.
			if (int.TryParse(NumPlacesInput.text, out int places)) intv.ShowNumPlaces = places;

			// enums from 1 to 6 - adjust to work properly with property
			intv.PrecisionPlaces = (PrecisionDropDown.value + 1);
		}

		// Called by unity outside editor (Butto)
		public void OnEndEditNumPlaces(string value)
		{
			// ===========================
			// validate for numerical formatting in drop downs
			// ===========================
			// text that is not a number is left as typed
			if (!int.TryParse(value, out int intVal))
			{
				return;
			}
			
			// lower limit
			if (intVal < 1)
			{
				intVal = 1;
				NumPlacesInput.text = intVal.ToString();
			}
			// upper limit
			if (intVal > 50)
			{
				intVal = 50;
				NumPlacesInput.text = intVal.ToString();
			}
		}
	}
