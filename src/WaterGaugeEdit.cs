/*
 * Edit panel for the selected water or oil temperature gauge. It copies the max, min and step into
 * the fields on enable. On disable it writes back the parsed values and base settings, then
 * rebuilds the gauge.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterGaugeEdit : BaseGaugeEdit 
{
    public InputField MaxInput;
    public InputField MinInput;
    public InputField StepSizeInput;

    WaterGauge GetWaterGauge()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<WaterGauge>();
    }

    void OnEnable()
    {
        WaterGauge waterGauge = GetWaterGauge();
        SetControlsToValues(waterGauge);

        MaxInput.text = waterGauge.MaxWaterTemp.ToString();
        MinInput.text = waterGauge.MinWaterTemp.ToString();
        StepSizeInput.text = waterGauge.StepSize.ToString();
    }

    void OnDisable()
    {
        WaterGauge waterGauge = GetWaterGauge();
        GetValuesFromControls(waterGauge);

        // An empty or non-numeric field, or a step below 1, keeps the previous value.
        int maxTemp, minTemp, stepSize;
        if (int.TryParse(MaxInput.text, out maxTemp)) waterGauge.MaxWaterTemp = maxTemp;
        if (int.TryParse(MinInput.text, out minTemp)) waterGauge.MinWaterTemp = minTemp;
        if (int.TryParse(StepSizeInput.text, out stepSize) && stepSize > 0) waterGauge.StepSize = stepSize;

        // Rebuilds the dial from the new range. For example, min 40, max 120 and step 40 give
        // labels 40, 80 and 120.
        waterGauge.SetOptions();
    }
}
