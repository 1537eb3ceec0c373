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
        // the step gives zero steps and a divide-by-zero below.
        int steps = totalTemp / StepSize;

        placeGaugeElem.ValueSteps = steps;

        float waterTemp = MinWaterTemp;
        // totalTemp / steps is integer division before becoming float, so label increments are
        // whole degrees.
        float tempIncrement = totalTemp / steps;

        placeGaugeElem.ValueStepNumbers.Clear();

        for (int i = 0; i <= placeGaugeElem.ValueSteps; ++i)
        {
            string numStr = waterTemp.ToString();
            placeGaugeElem.ValueStepNumbers.Add(numStr);

            waterTemp += tempIncrement;
        }

        placeGaugeElem.ResetGaugeElements();

        float rotRatio = RangeAngle / totalTemp;
        // Only one needle type's statics are set, so the oil and water dials keep separate scales.
        if (bOil == true)
        {
            OilNeedle.ValueDegreeRatio = rotRatio;
            OilNeedle.MinimumValue = MinWaterTemp;
        }
        else
        {
            WaterNeedle.ValueDegreeRatio = rotRatio;
            WaterNeedle.MinimumValue = MinWaterTemp;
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
