using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit panel for the RPM dial's telltale, redline, range and x100 options.
/// </summary>
public class RPMGaugeEdit : BaseGaugeEdit 
{
    public Toggle TelltaleToggle;
    public Toggle DynamicRPMToggle;
    public Toggle SetRPMToggle;

    public InputField MaxRPMSetInput;
    public InputField MinRPMSetInput;

    public Toggle RedlineToggle;
    public PercentageInput RedlinePctInput;

    public Toggle By100Toggle;

    public DefaultColourWidget RedlineColour;
	
    RPMGauge GetRPMGauge()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<RPMGauge>();
    }

    void OnEnable()
    {
        RPMGauge rpmGauge = GetRPMGauge();
        SetControlsToValues(rpmGauge);

        TelltaleToggle.isOn = rpmGauge.bShowTelltale;

        RedlineToggle.isOn = rpmGauge.bShowRedline;

        RedlineColour.SetColour(rpmGauge.RedlineColour);

        RedlinePctInput.Value = rpmGauge.RedlinePercent;

        By100Toggle.isOn = rpmGauge.bDivByHundred;

        DynamicRPMToggle.isOn = rpmGauge.bDynamicMaxRPM;
        SetRPMToggle.isOn = !rpmGauge.bDynamicMaxRPM;
        MaxRPMSetInput.text = rpmGauge.FixedMaxRPM.ToString();
        MinRPMSetInput.text = rpmGauge.MinimumRPM.ToString();
    }

    void OnDisable()
    {
        RPMGauge rpmGauge = GetRPMGauge();
        GetValuesFromControls(rpmGauge);
        
        rpmGauge.bShowTelltale = TelltaleToggle.isOn;

        rpmGauge.bShowRedline = RedlineToggle.isOn;
        rpmGauge.RedlineColour = RedlineColour.CurrentColour;
        rpmGauge.RedlinePercent = RedlinePctInput.Value;
        rpmGauge.bDynamicMaxRPM = DynamicRPMToggle.isOn;
        rpmGauge.bDivByHundred = By100Toggle.isOn;
        // An empty or non-numeric field keeps the old value.
        int maxRPM, minRPM;
        if (int.TryParse(MaxRPMSetInput.text, out maxRPM))
        {
            rpmGauge.FixedMaxRPM = maxRPM;
        }
        if (int.TryParse(MinRPMSetInput.text, out minRPM)) rpmGauge.MinimumRPM = minRPM;

        rpmGauge.SetOptions();
    }

    /// <summary>
    /// Keeps the fixed maximum at least 1000 above the new minimum, so the dial has at least one
    /// step. A min of 8000 against a max of 8500 raises the max to 9000. Only in the fixed max mode,
    /// and only while both fields hold whole numbers.
    /// </summary>
    public void OnMinRPMEndEdit(string value)
    {
        int maxRPM, newMin;
        if (SetRPMToggle.isOn && int.TryParse(MaxRPMSetInput.text, out maxRPM) && int.TryParse(value, out newMin))
        {
            if (newMin >= maxRPM - 1000)
            {
                maxRPM = newMin + 1000;

                MaxRPMSetInput.text = maxRPM.ToString();
            }
        }
    }
}
