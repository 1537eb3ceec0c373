/*
 * Mirrors the DeltaUpdater under the item selected in the edit menu: OnEnable copies its colour,
 * cap and precision settings into the controls, and OnDisable writes them back.
 */
using UnityEngine;
using UnityEngine.UI;


	public class DeltaEdit : MonoBehaviour
	{
		public Toggle ColourGainLossToggle;
		public Toggle CapToggle;
		public Dropdown PrecisionDropDown;
		

		private DeltaUpdater GetDeltaUpdaterUpdater()
		{
			return EditMenuController.currSelectedItem.GetComponentInChildren<DeltaUpdater> ();
		}

		void OnEnable() 
		{
			DeltaUpdater delta = GetDeltaUpdaterUpdater();

			ColourGainLossToggle.isOn = delta.bColourGainLoss;
			CapToggle.isOn = delta.bCapDelta;

			// enum values from 0 to 5
			PrecisionDropDown.value = (delta.PrecisionPlaces - 1);
		}

		void OnDisable() 
		{
			// Looked up again rather than kept from OnEnable, so the values go to whichever item
			// is selected when the panel closes.
			DeltaUpdater delta = GetDeltaUpdaterUpdater();

			delta.bColourGainLoss = ColourGainLossToggle.isOn;
			delta.bCapDelta = CapToggle.isOn;
			
			// enums from 1 to 6 - adjust to work properly with property
			delta.PrecisionPlaces = (PrecisionDropDown.value + 1);
		}
	}
