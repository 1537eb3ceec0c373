using UnityEngine;

/// <summary>
/// Water temperature needle. It uses the scale set by its WaterGauge when bOil is false.
/// </summary>
public class WaterNeedle : NeedleBase 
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
            value = Shared.Conversions.DegreesToTempUnits(DataAccessor.WaterTemp);
		}

        // Values below the minimum pin the needle at the start of the dial.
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
