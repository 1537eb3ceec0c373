/*
 * A BaseLight that switches on once the RPM ratio reaches its own RPMThreshold. For example, with
 * a threshold of 0.8, a ratio of 0.8 lights it and 0.79 does not. It switches between its normal
 * and alarm colours on request.
 */
using UnityEngine;

public class RPMLight : BaseLight
{
    public float RPMThreshold;
    public float AlarmThreshold;
    public Color LightColour;
    public Color AlarmColour;


    public void SetRPMRatio(float rpmRatio)
    {
        if (rpmRatio >= RPMThreshold)
        {
            bIsOn = true;
        }
        else
        {
            bIsOn = false;
        }

        UpdateLight();
    }


    public void SetNormalColour()
    {
        SetColour(LightColour);
    }


    public void SetAlarmColour()
    {
        SetColour(AlarmColour);
    }
}
