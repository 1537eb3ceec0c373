/*
 * Builds a speed dial from a fixed maximum and step size, pushing labels and minor tick counts
 * into the element placer and setting SpeedNeedle's static ratio. Each frame it rebuilds when the
 * placer asks, and keeps the unit label matching the global speed units.
 */
using UnityEngine;
using TMPro;

public class SpeedGauge : BaseGauge 
{
    [Header("Speed_Settings")]
    public int FixedMaxSpeed;
    public int StepSize;
    
    TextMeshPro labelText;

    PlaceGaugeElements placeGaugeElem;
    // Use this for initialization
    void Start()
    {
        labelText = LabelObj.GetComponent<TextMeshPro>();
        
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
        int max = Shared.Conversions.RoundUpToNearestUnit(FixedMaxSpeed, StepSize);
        // This is integer division. For example, a max of 260 with a step of 20 gives 13 steps and
        // 14 labels, from 0 to 260.
        placeGaugeElem.ValueSteps = max / StepSize;

        float valueText = 0;
        placeGaugeElem.ValueStepNumbers.Clear();

        for (int i = 0; i <= placeGaugeElem.ValueSteps; ++i)
        {
            int s = (int) valueText;
            placeGaugeElem.ValueStepNumbers.Add(s.ToString());
            valueText += StepSize;
        }

        // This is integer division, so a step of 20 gives 2 minor intervals and a step below 10
        // gives none.
        int minorSteps = StepSize / 10;
        placeGaugeElem.NumMinorSteps = minorSteps;

        placeGaugeElem.ResetGaugeElements();

        // The ratio uses the rounded max, so the needle matches the last label.
        float rotRatio = RangeAngle / max;
        SpeedNeedle.ValueDegreeRatio = rotRatio; // just a static to share value here, a common update could be done
    }

	// Update is called once per frame
	void Update () 
	{
        if (placeGaugeElem.bUpdate)
        {
            // update
            ResetGauge();
        }

        // The text is set only when it differs. Any other unit value leaves the label unchanged.
        if (Global.SpeedUnits == Global.SpeedUnitE.KPH && labelText.text != "km/h")
        {
            labelText.text = "km/h";
        }
        else if (Global.SpeedUnits == Global.SpeedUnitE.MPH && labelText.text != "MPH")
        {
            labelText.text = "MPH";
        }
        else if (Global.SpeedUnits == Global.SpeedUnitE.MPS && labelText.text != "m/sec")
        {
            labelText.text = "m/sec";
        }
	}
}
