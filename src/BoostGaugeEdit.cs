using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Edit panel for the boost dial. It loads values when opened and applies them to the selected
/// gauge when closed.
/// </summary>
public class BoostGaugeEdit : BaseGaugeEdit 
{
    public Toggle DynamicMaxBoostToggle;
    public Toggle SetBoostToggle;

    public InputField FixedMaxBoostInput;
    public InputField MinBoostInput;
    public InputField StepSizeInput;

    BoostGauge GetBoostGauge()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<BoostGauge>();
    }

    /// <summary>
    /// Opening reads from whichever item the edit menu has currently selected.
    /// </summary>
    void OnEnable()
    {
        BoostGauge boostGauge = GetBoostGauge();
        SetControlsToValues(boostGauge);
        
        DynamicMaxBoostToggle.isOn = boostGauge.bDynamicMaxBoost;
        SetBoostToggle.isOn = !boostGauge.bDynamicMaxBoost;
        FixedMaxBoostInput.text = boostGauge.FixedMaxBoost.ToString();
        MinBoostInput.text = boostGauge.MinBoost.ToString();
        StepSizeInput.text = boostGauge.StepSize.ToString();
    }

    void OnDisable()
    {
        BoostGauge boostGauge = GetBoostGauge();
        GetValuesFromControls(boostGauge);
        boostGauge.bDynamicMaxBoost = DynamicMaxBoostToggle.isOn;
        // An empty fixed-max field keeps the previous value. The min and step fields are parsed
        // unconditionally, so an empty or non-numeric entry throws.
        if (FixedMaxBoostInput.text != string.Empty)
        {
            boostGauge.FixedMaxBoost = float.Parse(FixedMaxBoostInput.text);
        }
        boostGauge.MinBoost = float.Parse(MinBoostInput.text);
        boostGauge.StepSize = float.Parse(StepSizeInput.text);

        // Applying rebuilds the dial immediately with the new limits.
        boostGauge.SetOptions();
    }

    /// <summary>
    /// Clamps the fixed maximum to 1..10 in the field only; the gauge receives it on close.
    /// </summary>
    public void OnMaxBoostEndEdit(string value)
    {
        float maxBst = float.Parse(value);
        if (maxBst < 1)
        {
            FixedMaxBoostInput.text = "1";
        }
        if (maxBst > 10)
        {
            FixedMaxBoostInput.text = "10";
        }
    }

    public void OnMinBoostEndEdit(string value)
    {
        float minBst = float.Parse(value);
        if (minBst < 0)
        {
            MinBoostInput.text = "0";
        }
        if (minBst > 10)
        {
            MinBoostInput.text = "10";
        }
    }

    /// <summary>
    /// Clamps the step size to 0.1..2, which keeps the step count finite and non-zero for the
    /// allowed ranges.
    /// </summary>
    public void OnStepSizeEndEdit(string value)
    {
        float stepSize = float.Parse(value);
        if (stepSize < 0.1f)
        {
            StepSizeInput.text = "0.1";
        }
        if (stepSize > 2)
        {
            StepSizeInput.text = "2";
        }
    }
}
