using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit panel for the temperature dial's range and step.
/// </summary>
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

        // All three fields are parsed unconditionally; an empty or non-numeric entry throws on
        // close.
        waterGauge.MaxWaterTemp = int.Parse(MaxInput.text);
        waterGauge.MinWaterTemp = int.Parse(MinInput.text);
        waterGauge.StepSize = int.Parse(StepSizeInput.text);

        waterGauge.SetOptions();
    }
}
