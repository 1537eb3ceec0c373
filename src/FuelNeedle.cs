/*
 * Each frame, turns the needle to the fuel level or a test value, scaled by the static ratio
 * FuelGauge sets.
 */
using UnityEngine;

public class FuelNeedle : NeedleBase 
{
	public static float ValueDegreeRatio = 0;
	public bool bTest;
	public float TestValue;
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
			value = DataAccessor.Fuel;
		}

		SetToValue(value, ValueDegreeRatio);
	}
}
