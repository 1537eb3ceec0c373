// The MainMenu scene's settings panel: the unit dropdowns (their options are the units' enum names)
// and the error-logging switch. The panel itself holds GlobalSettingsMenu, so closing it by any
// route saves; it opens from the menu's Settings button and closes with the back key.
using UnityEngine;

namespace Host
{
	public static partial class MainMenuScene
	{
		static void BuildSettings(Transform root)
		{
			GameObject panel = Build.Object("Settings", root, false);
			GlobalSettingsMenu settings = panel.AddComponent<GlobalSettingsMenu>();
			settings.SettingsPanel = panel;
			Build.Fill(settings);
			DropdownHelper.PopulateFromEnum<Global.SpeedUnitE>(settings.SpeedUnitsDropdown);
			DropdownHelper.PopulateFromEnum<Global.TempUnitE>(settings.TempUnitsDropdown);
			DropdownHelper.PopulateFromEnum<Global.PressureUnitE>(settings.PressureUnitsDropdown);
			DropdownHelper.PopulateFromEnum<Global.FuelUnitE>(settings.FuelUnitsDropdown);
			panel.AddComponent<MenuCloser>();
		}
	}
}
