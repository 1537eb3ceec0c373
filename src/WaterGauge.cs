using UnityEngine;
using TMPro;

/// <summary>
/// Temperature dial used for both water and oil; bOil chooses which needle receives the scale.
/// </summary>
public class WaterGauge : BaseGauge
{
    public bool bOil;
    [Header("Water_Settings")]
    public int MaxWaterTemp = 120;
    public int MinWaterTemp = 40;
    public int StepSize = 40;
    
    PlaceGaugeElements placeGaugeElem;
    // Use this for initialization
    void Start()
    {
        placeGaugeElem = ElementSpawner.GetComponent<PlaceGaugeElements>();

        SetOptions();
    }

    public void SetOptions()
    {
        SetBaseOptions(placeGaugeElem);
        ResetGauge();
    }

    void ResetGauge()
    {
        int totalTemp = MaxWaterTemp - MinWaterTemp;

        // Integer division: a range of 80 with a step of 40 gives 2 steps. A range smaller than
        // the step gives one step, from the minimum to the maximum.
        int steps = Mathf.Max(1, totalTemp / StepSize);

        placeGaugeElem.ValueSteps = steps;

        float waterTemp = MinWaterTemp;
        // The steps share the whole range, so the last label is the maximum; labels show whole
        // degrees.
        float tempIncrement = (float)totalTemp / steps;

        placeGaugeElem.ValueStepNumbers.Clear();

        for (int i = 0; i <= placeGaugeElem.ValueSteps; ++i)
        {
            string numStr = waterTemp.ToString("0");
            placeGaugeElem.ValueStepNumbers.Add(numStr);

            waterTemp += tempIncrement;
        }

        placeGaugeElem.ResetGaugeElements();

        float rotRatio = RangeAngle / totalTemp;
        // Only this gauge's own needle is scaled, so each dial keeps its own range.
        if (bOil == true)
        {
            OilNeedle needle = NeedleHolderObject.GetComponentInChildren<OilNeedle>();
            needle.ValueDegreeRatio = rotRatio;
            needle.MinimumValue = MinWaterTemp;
        }
        else
        {
            WaterNeedle needle = NeedleHolderObject.GetComponentInChildren<WaterNeedle>();
            needle.ValueDegreeRatio = rotRatio;
            needle.MinimumValue = MinWaterTemp;
        }
    }

	// Update is called once per frame
	void Update () 
	{
        if (placeGaugeElem.bUpdate)
        {
            // update
            ResetGauge();
        }
	}
}
