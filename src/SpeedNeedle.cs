/*
 * Each frame, turns the needle to the speed converted from meters per second into the current
 * units, or a test value, using SpeedGauge's static ratio.
 */
using UnityEngine;

public class SpeedNeedle : NeedleBase
{
    public static float ValueDegreeRatio = 0;
    public bool bTest;
    public float TestValue;
    // Update is called once per frame
    void Update()
    {
        float speed;
        if (bTest)
        {
            speed = TestValue;
        }
        else
        {
            speed = (float)Shared.Conversions.MpsToSpeedUnits(DataAccessor.MetersPerSecond);
        }

        SetToValue(speed, ValueDegreeRatio);
    }
}
