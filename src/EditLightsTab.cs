/*
 * Edit tab for the shared RPMLightController held in RPMLightEditDetails. OnEnable copies the
 * controller's settings into the dropdowns, toggles and input fields, and OnDisable writes them
 * all back and calls Init so the lights are rebuilt. Thresholds go through the UI as percent text
 * and come back as fractions. When bFullEdit is false, the structural controls are locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditLightsTab : MonoBehaviour
{
    public Dropdown NumLightDropDown;
    public Dropdown LightTypeDropDown;
    public Dropdown LightBackingDropDown;
    public Toggle BGToggle;

    public Toggle BlinkToggle;
    public InputField BlinkThresholdInput;

    public Toggle AlarmToggle;
    public InputField AlarmThresholdInput;
    public DefaultColourWidget AlarmColourWidget;

    public Toggle TintToggle;
    public InputField TintInput;

    public Toggle DRSToggle;

    private void OnEnable()
    {
        // The controller must be set in RPMLightEditDetails before this tab is enabled.
        RPMLightController lightController = RPMLightEditDetails.LightController;

        // sort light num drop down
        NumLightDropDown.value = lightController.NumberOfLights - 1;

        // sort light type drop down
        DropdownHelper.SetDropdownToString(LightTypeDropDown, lightController.SelectedLightType.ToString());

        // sort backing drop down
        DropdownHelper.PopulateFromEnum<RPMLightController.LightBackingType>(LightBackingDropDown);
        // The backing dropdown is filled from the enum before a value is selected. The type
        // dropdown is not filled here, so its options must already match the LightType names.
        DropdownHelper.SetDropdownToString(LightBackingDropDown, lightController.SelectedLightBacking.ToString());

        // set background
        BGToggle.isOn = lightController.bShowBackground;

        // set blink
        BlinkToggle.isOn = lightController.bBlinkEnabled;
        // The "%" format multiplies by 100, so a threshold of 0.85 shows as "85.00%".
        BlinkThresholdInput.text = lightController.BlinkThreshold.ToString("#0.00%");

        // set alarm
        AlarmToggle.isOn = lightController.bAlarmEnabled;
        AlarmThresholdInput.text = lightController.AlarmThreshold.ToString("#0.00%");
        AlarmColourWidget.SetColour(lightController.AlarmColour);

        // set tint
        TintToggle.isOn = lightController.bTintBacking;
        TintInput.text = lightController.TintAlpha.ToString();

        // set drs enabled
        DRSToggle.isOn = lightController.bShowDRS;

        // Locked controls are still read back in OnDisable and keep the values shown here.
        EnDisableFullEdit(lightController.bFullEdit);
    }

    private void OnDisable()
    {
        RPMLightController lightController = RPMLightEditDetails.LightController;

        // set num lights
        lightController.NumberOfLights = NumLightDropDown.value + 1;
        lightController.SelectedLightType = DropdownHelper.GetTypeFromDropdown<RPMLightController.LightType>(LightTypeDropDown);
        lightController.SelectedLightBacking = DropdownHelper.GetTypeFromDropdown<RPMLightController.LightBackingType>(LightBackingDropDown);
        lightController.bShowBackground = BGToggle.isOn;

        // set alarm
        lightController.bAlarmEnabled = AlarmToggle.isOn;
        // This reverses the OnEnable format: "85.00%" loses its "%" and becomes 85 / 100 = 0.85.
        // Text with no "%" is still treated as a percent, and non-numeric text makes float.Parse
        // throw.
        lightController.AlarmThreshold = float.Parse(AlarmThresholdInput.text.TrimEnd('%'))/100f;
        lightController.AlarmColour = AlarmColourWidget.CurrentColour;

        // set blink
        lightController.bBlinkEnabled = BlinkToggle.isOn;
        lightController.BlinkThreshold = float.Parse(BlinkThresholdInput.text.TrimEnd('%'))/100f;

        // set tint
        lightController.bTintBacking = TintToggle.isOn;
        // The tint is a plain number with no percent conversion, kept between 0 and 1 by
        // OnTintEndEdit.
        lightController.TintAlpha = float.Parse(TintInput.text);

        // set drs enabled
        lightController.bShowDRS = DRSToggle.isOn;

        // reinit lights
        lightController.Init();
    }

    private void EnDisableFullEdit(bool full)
    {
        NumLightDropDown.interactable = full;
        BGToggle.interactable = full;
        LightTypeDropDown.interactable = full;
        LightBackingDropDown.interactable = full;
        TintToggle.interactable = full;
        TintInput.interactable = full;
    }


    /// <summary>
    /// Only the field text is clamped, so 1.5 becomes "1" and -0.2 becomes "0". The value is parsed
    /// again and stored when the tab is disabled.
    /// </summary>
    public void OnTintEndEdit(string val)
    {
        float value = float.Parse(val);

        if (value > 1.0f)
        {
            TintInput.text = "1";
        }

        if (value < 0.0f)
        {
            TintInput.text = "0";
        }
    }
}
