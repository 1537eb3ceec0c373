/*
 * Each frame, turns the needle to boost (or a test value) minus the static minimum, floored at
 * zero, once a gauge has set a nonzero degree ratio.
 */
using UnityEngine;

public class BoostNeedleUpdater : NeedleBase 
{
    public static float ValueDegreeRatio = 0;
    public static float MinimumVal;

	public bool bTest;
	public float TestValue;

	// Update is called once per frame
	void Update () 
	{
		if (ValueDegreeRatio == 0) return;

		float value;

		if (bTest)
		{
			value = TestValue;
		}
		else
		{
            value = DataAccessor.TurboBoost;
		}

		if (value < MinimumVal)
		{
			value = 0;
		}
		else
		{
			value = value - MinimumVal;
		}

		SetToValue(value, ValueDegreeRatio);
	}
}
