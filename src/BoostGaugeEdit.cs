/*
 * Edit panel for the boost gauge on the selected item. OnEnable copies the gauge's mode, fixed
 * maximum, minimum and step into the toggles and fields. OnDisable writes them back with the base
 * settings, then calls SetOptions so the dial is rebuilt with the new scale. The end-edit handlers
 * clamp only the text in the fields, and the gauge picks up those values when the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostGaugeEdit : BaseGaugeEdit 
{
    public Toggle DynamicMaxBoostToggle;
    public Toggle SetBoostToggle;

    public InputField FixedMaxBoostInput;
    public InputField MinBoostInput;
    public InputField StepSizeInput;

    /// <summary>
    /// OnEnable and OnDisable both look up the gauge here, so each acts on whatever item is
    /// selected when it runs.
    /// </summary>
    BoostGauge GetBoostGauge()
    {
        return EditMenuController.currSelectedItem.GetComponentInChildren<BoostGauge>();
    }

    void OnEnable()
    {
        BoostGauge boostGauge = GetBoostGauge();
        SetControlsToValues(boostGauge);
        
        DynamicMaxBoostToggle.isOn = boostGauge.bDynamicMaxBoost;
        // The second toggle shows the fixed mode as the opposite of the dynamic flag, so exactly
        // one of the two is on when the panel opens.
        SetBoostToggle.isOn = !boostGauge.bDynamicMaxBoost;
        FixedMaxBoostInput.text = boostGauge.FixedMaxBoost.ToString();
        MinBoostInput.text = boostGauge.MinBoost.ToString();
        StepSizeInput.text = boostGauge.StepSize.ToString();
    }

    void OnDisable()
    {
        BoostGauge boostGauge = GetBoostGauge();
        GetValuesFromControls(boostGauge);
        // Only the dynamic toggle is read back. Fixed mode is simply the flag being false.
        boostGauge.bDynamicMaxBoost = DynamicMaxBoostToggle.isOn;
        // An empty or non-numeric field keeps the previous value.
        float maxBoost, minBoost, stepSize;
        if (float.TryParse(FixedMaxBoostInput.text, out maxBoost))
        {
            boostGauge.FixedMaxBoost = maxBoost;
        }
        if (float.TryParse(MinBoostInput.text, out minBoost)) boostGauge.MinBoost = minBoost;
        if (float.TryParse(StepSizeInput.text, out stepSize)) boostGauge.StepSize = stepSize;

        // Rebuilds the labels, ticks and needle ratio from the values just stored.
        boostGauge.SetOptions();
    }

    /// <summary>
    /// Clamps the fixed maximum to 1..10 in the field only; the gauge receives it on close. An empty
    /// or non-numeric field is left alone, and keeps the gauge's value on close.
    /// </summary>
    public void OnMaxBoostEndEdit(string value)
    {
        float maxBst;
        if (!float.TryParse(value, out maxBst)) return;
        if (maxBst < 1)
        {
            FixedMaxBoostInput.text = "1";
        }
        if (maxBst > 10)
        {
            FixedMaxBoostInput.text = "10";
        }
    }

    /// <summary>
    /// Clamps the minimum to 0..10 in the field only. For example, -1 becomes "0" and 12 becomes
    /// "10". Non-numeric text is left as it is.
    /// </summary>
    public void OnMinBoostEndEdit(string value)
    {
        float minBst;
        if (!float.TryParse(value, out minBst)) return;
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
    /// Clamps the step to 0.1..2 in the field only. For example, 0.05 becomes 0.1 and 5 becomes
    /// "2". The 0.1 text follows the current culture's number format, as the float.TryParse on
    /// close does.
    /// </summary>
    public void OnStepSizeEndEdit(string value)
    {
        float stepSize;
        if (!float.TryParse(value, out stepSize)) return;
        if (stepSize < 0.1f)
        {
            StepSizeInput.text = 0.1f.ToString();
        }
        if (stepSize > 2)
        {
            StepSizeInput.text = "2";
        }
    }
}
