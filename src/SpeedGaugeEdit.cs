using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit panel for the speed dial's maximum and step.
/// </summary>
public class SpeedGaugeEdit : BaseGaugeEdit 
{
    public InputField MaxSpeedInput;
    public InputField StepSizeInput;

    SpeedGauge GetSpeedGauge()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<SpeedGauge>();
    }

    void OnEnable()
    {
        SpeedGauge speedGauge = GetSpeedGauge();
        SetControlsToValues(speedGauge);

        MaxSpeedInput.text = speedGauge.FixedMaxSpeed.ToString();
        StepSizeInput.text = speedGauge.StepSize.ToString();
    }

    void OnDisable()
    {
        SpeedGauge speedGauge = GetSpeedGauge();
        GetValuesFromControls(speedGauge);

        // Both fields are parsed unconditionally; an empty entry throws, and a step of zero later
        // divides by zero.
        speedGauge.FixedMaxSpeed = int.Parse(MaxSpeedInput.text);
        speedGauge.StepSize = int.Parse(StepSizeInput.text);

        speedGauge.SetOptions();
    }

}
