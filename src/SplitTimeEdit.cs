/*
 * Edit panel that copies the selected item's SplitTimeUpdater settings into two toggles and a
 * split-type dropdown on OnEnable, and writes them back on OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;


	public class SplitTimeEdit : MonoBehaviour
	{
		public Toggle ClearTimerToggle;
		public Toggle ColourGainLossToggle;
		public Dropdown SplitTypeDropdown;
		

		private SplitTimeUpdater GetSplitTimeUpdater()
		{
			return EditMenuController.currSelectedItem.GetComponentInChildren<SplitTimeUpdater> ();
		}

		void OnEnable() 
		{
			SplitTimeUpdater split = GetSplitTimeUpdater();

			ClearTimerToggle.isOn = split.bClearAfterTime;
			ColourGainLossToggle.isOn = split.bColourGainLoss;
			// The split type goes to the dropdown as the enum's name text and is read back as a
			// SplitTypeE in OnDisable.
			DropdownHelper.SetDropdownToString(this.SplitTypeDropdown, split.SplitType.ToString());
		}

		void OnDisable() 
		{
			SplitTimeUpdater split = GetSplitTimeUpdater();

			split.bClearAfterTime = ClearTimerToggle.isOn;
			split.bColourGainLoss = ColourGainLossToggle.isOn;
			split.SplitType = DropdownHelper.GetTypeFromDropdown<SplitTimeUpdater.SplitTypeE>(SplitTypeDropdown);
		}
	}
