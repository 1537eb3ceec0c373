/*
 * Edit panel for the selected RPM bar widget. On open it copies the RPMBarUpdater's preset and
 * display flags into the dropdown and toggles. Each handler writes its change straight to that
 * updater, and on close OptionsUpdated applies them together.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPMBarEditScreen : MonoBehaviour
{
    public Dropdown PresetDropdown;
    public Toggle LinearToggle;
    public Toggle NonLinearToggle;
    public Toggle BottomGuideToggle;
    public Toggle TicksToggle;
    public Toggle RPMGuideToggle;

    private RPMBarUpdater _rpmBarUpdater;

    private RPMBarUpdater GetRPMBarUpdater()
    {
        // The updater is looked up when the panel opens (OnEnable clears the cache) and cached
        // while it is open.
        if (_rpmBarUpdater == null)
        {
            _rpmBarUpdater = EditMenuController.currSelectedItem.GetComponentInChildren<RPMBarUpdater>();
        }
        return _rpmBarUpdater;
    }

    void OnEnable()
    {
        _rpmBarUpdater = null;
        RPMBarUpdater t = GetRPMBarUpdater();
        DropdownHelper.SetDropdownToString(PresetDropdown, t.rpmBarPreset.ToString());

        // Both mode toggles come from the single bNonLinearMode flag, so exactly one of them
        // starts on.
        LinearToggle.isOn = !t.bNonLinearMode;
        NonLinearToggle.isOn = t.bNonLinearMode;
        BottomGuideToggle.isOn = t.bDisplayBottomGuide;
        TicksToggle.isOn = t.bDisplayRPMTickPoints;
        RPMGuideToggle.isOn = t.bDisplayRPMGuide;
    }

    void OnDisable()
    {
        GetRPMBarUpdater().OptionsUpdated();
    }

    public void OnTicksToggleChange(bool bValue)
    {
        GetRPMBarUpdater().bDisplayRPMTickPoints = bValue;
    }

    public void OnRPMGuideToggleChange(bool bValue)
    {
        GetRPMBarUpdater().bDisplayRPMGuide = bValue;
    }

    public void OnBottomGuideToggleChange(bool bValue)
    {
        GetRPMBarUpdater().bDisplayBottomGuide = bValue;
    }

    public void OnLinearToggleChange(bool bValue)
    {
        // Only a true value writes the mode, so this toggle switching off leaves the mode as the
        // other toggle set it.
        if (bValue == true)
        {
            GetRPMBarUpdater().bNonLinearMode = false;
        }
    }

    public void OnNonLinearToggleChange(bool bValue)
    {
        if (bValue == true)
        {
            GetRPMBarUpdater().bNonLinearMode = true;
        }
    }

    public void OnPresetValueChange(int value)
    {
        // The index argument is not used; the preset is read back from the dropdown's current
        // selection.
        GetRPMBarUpdater().rpmBarPreset = DropdownHelper.GetTypeFromDropdown<RPMBarUpdater.RPMBarBuilderPreset>(PresetDropdown);
    }

}
