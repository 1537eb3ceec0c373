/*
 * Edit panel for the selected speed gauge. It fills the max speed and step fields on enable, and
 * on disable writes back the parsed values and base settings, then rebuilds the dial.
 */
using UnityEngine;
using UnityEngine.UI;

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

        // An empty or non-numeric field, or a step below 1, keeps the previous value.
        int maxSpeed, stepSize;
        if (int.TryParse(MaxSpeedInput.text, out maxSpeed)) speedGauge.FixedMaxSpeed = maxSpeed;
        if (int.TryParse(StepSizeInput.text, out stepSize) && stepSize > 0) speedGauge.StepSize = stepSize;

        // The new max and step take effect here, when the panel closes.
        speedGauge.SetOptions();
    }

}
