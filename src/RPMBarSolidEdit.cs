/*
 * Edit panel for the RPMBarSolidUpdater under the selected item. OnEnable stores that updater in
 * the static _RPMBarSolidUpdater, which GradientDropdown also reads, fills the controls from it
 * and builds one numbered option per gradient. OnDisable copies the controls back and calls Init.
 */
using UnityEngine;
using UnityEngine.UI;


	public class RPMBarSolidEdit : MonoBehaviour
	{
		// this is a reference to the static instance being printed to the ui
		public static RPMBarSolidUpdater _RPMBarSolidUpdater;


		public Toggle IgnoreGlobalToggle;
		public DefaultColourWidget CustomColourWidget;
		public Toggle GradientToggle;
		public GradientDropdown GradientDropdown;
		public Toggle ShiftAlarmToggle;
		public DefaultColourWidget ShiftAlarmColourWidget;
		public Toggle NonLinearToggle;
		public InputField BarHeight;


		
		private RPMBarSolidUpdater GetRPMBarSolidUpdater()
		{
			return EditMenuController.currSelectedItem.GetComponentInChildren<RPMBarSolidUpdater> ();
		}

		void OnEnable() 
		{
			// Set first, because GradientDropdown.Init and its item creation read this static
			// field.
			_RPMBarSolidUpdater = GetRPMBarSolidUpdater();

			IgnoreGlobalToggle.isOn = _RPMBarSolidUpdater.bIgnoreGlobal;
			CustomColourWidget.SetColour(_RPMBarSolidUpdater.CustomColour);
			GradientToggle.isOn = _RPMBarSolidUpdater.bUseGradient;

			GradientDropdown.ClearOptions();
			var options = new System.Collections.Generic.List<Dropdown.OptionData>();
			for (int i = 0; i < _RPMBarSolidUpdater.RPMGradients.Length; i++)
			{
				options.Add(new Dropdown.OptionData(i.ToString()));
			}
			GradientDropdown.AddOptions(options);
			// Option i stands for RPMGradients[i], so the stored index maps straight onto the
			// dropdown value.
			GradientDropdown.value = _RPMBarSolidUpdater.SelectedGradient;
			GradientDropdown.Init();

			ShiftAlarmToggle.isOn = _RPMBarSolidUpdater.bUseShiftColour;
			NonLinearToggle.isOn = _RPMBarSolidUpdater.bNonLinear;
			ShiftAlarmColourWidget.SetColour(_RPMBarSolidUpdater.ShiftColour);
			BarHeight.text = _RPMBarSolidUpdater.BarHeight.ToString();
		}



		void OnDisable() 
		{
			// Writes to the updater stored in OnEnable, not to the current selection.
			_RPMBarSolidUpdater.bIgnoreGlobal = IgnoreGlobalToggle.isOn;
			_RPMBarSolidUpdater.CustomColour = CustomColourWidget.CurrentColour;
			_RPMBarSolidUpdater.bUseGradient = GradientToggle.isOn;
			_RPMBarSolidUpdater.SelectedGradient = GradientDropdown.value;
			_RPMBarSolidUpdater.bUseShiftColour = ShiftAlarmToggle.isOn;
			_RPMBarSolidUpdater.ShiftColour = ShiftAlarmColourWidget.CurrentColour;
			_RPMBarSolidUpdater.bNonLinear = NonLinearToggle.isOn;
			// An empty or non-numeric height keeps the previous value.
			float barHeight;
			if (float.TryParse(BarHeight.text, out barHeight)) _RPMBarSolidUpdater.BarHeight = barHeight;

			// Init reloads RPMGrad from SelectedGradient and reapplies the colour, so the new
			// choice shows at once.
			_RPMBarSolidUpdater.Init();
		}

	}
