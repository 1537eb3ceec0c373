using UnityEngine;

/// <summary>
/// Oil temperature needle. It is scaled by its WaterGauge when that gauge has bOil set.
/// </summary>
public class OilNeedle : NeedleBase 
{
    public float ValueDegreeRatio = 0;
	public bool bTest;
	public float TestValue;
    public float MinimumValue;

	// Update is called once per frame
	void Update () 
	{
		float value;

		if (bTest)
		{
			value = TestValue;
		}
		else
		{
            // Converted to the display temperature unit, so MinimumValue is compared in the same
            // unit as the labels.
            value = Shared.Conversions.DegreesToTempUnits(DataAccessor.OilTemp);
		}

        // Temperatures below the dial minimum pin the needle at the start.
        if (value < MinimumValue)
        {
            value = 0;
        }
        else
        {
            value = value - MinimumValue;
        }

		SetToValue(value, ValueDegreeRatio);
	}
}
