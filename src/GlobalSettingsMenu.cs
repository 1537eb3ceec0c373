/*
 * Edits the app-wide unit and error-log settings held in Global. Start selects each dropdown
 * option whose text matches the current enum name. SaveButton parses the selected texts back into
 * the enums, stores them and the toggle in Global, saves, and hides the panel. Disabling this
 * object also saves, so edits are kept however the menu closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalSettingsMenu : MonoBehaviour 
{
    public GameObject SettingsPanel;

    public Dropdown SpeedUnitsDropdown;
    public Dropdown TempUnitsDropdown;
    public Dropdown PressureUnitsDropdown;
    public Dropdown FuelUnitsDropdown;

	public Toggle WriteToErrorLogToggle;

    void Start()
    {
        DropdownHelper.SetDropdownToString(SpeedUnitsDropdown, Global.SpeedUnits.ToString());
        DropdownHelper.SetDropdownToString(TempUnitsDropdown, Global.TempUnits.ToString());
        DropdownHelper.SetDropdownToString(PressureUnitsDropdown, Global.PressureUnits.ToString());
        DropdownHelper.SetDropdownToString(FuelUnitsDropdown, Global.FuelUnits.ToString());

		WriteToErrorLogToggle.isOn = Global.ErrorLogging;
    }

    void OnDisable()
    {
        SaveButton();
    }
    
    public void SaveButton()
    {
        // Option texts must match the enum names exactly, or Enum.Parse throws.
        Global.SpeedUnits = DropdownHelper.GetTypeFromDropdown<Global.SpeedUnitE>(SpeedUnitsDropdown);
        Global.TempUnits = DropdownHelper.GetTypeFromDropdown<Global.TempUnitE>(TempUnitsDropdown);
        Global.PressureUnits = DropdownHelper.GetTypeFromDropdown<Global.PressureUnitE>(PressureUnitsDropdown);
        Global.FuelUnits = DropdownHelper.GetTypeFromDropdown<Global.FuelUnitE>(FuelUnitsDropdown);
		Global.ErrorLogging = WriteToErrorLogToggle.isOn;

        Global.Save();

        SettingsPanel.SetActive(false);
    }
}
