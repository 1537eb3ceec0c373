/*
 * Turns a needle to show a value. SetToValue smooths the incoming value, multiplies it by degrees
 * per unit, and writes the result to one chosen Euler axis. The other two axes keep their starting
 * pose.
 */
using UnityEngine;

public class NeedleBase : MonoBehaviour
{
    private Vector3 NeedlePosition = new Vector3(0, 0, 0);
    private SmoothValue smoothValue = new SmoothValue();

	void Start ()
	{
		// The start pose is stored so the two axes left alone keep their scene rotation.
		NeedlePosition = transform.localEulerAngles;
	}

    public enum Axis { x, y, z };
    public Axis RotationAxis;
    public bool bPositiveRotation = true;
    public void SetToValue(float value, float valueDegreeRatio)
    {
		// A zero ratio leaves both the needle and the smoothing state unchanged.
		if(valueDegreeRatio == 0f)
			return;
			
		// For example, ratio 2 and smoothed value 45 give 90 degrees, or -90 when
		// bPositiveRotation is off.
		var smoothValue = this.smoothValue.SmoothDamp(value, 0.05f);
		float rotation;
		if(bPositiveRotation)
            rotation = valueDegreeRatio * smoothValue;
        else
            rotation = -valueDegreeRatio * smoothValue;

        if (RotationAxis == Axis.x)
            NeedlePosition.x = rotation;
        else if (RotationAxis == Axis.y)
            NeedlePosition.y = rotation;
        else if (RotationAxis == Axis.z)
            NeedlePosition.z = rotation;

        transform.localEulerAngles = NeedlePosition;
    }

    /// <summary>
    /// Returns the stored angle on the chosen axis, which is the start angle until the first
    /// SetToValue.
    /// </summary>
    public float GetNeedlePos()
    {
        if (RotationAxis == Axis.x)
        {
            return NeedlePosition.x;
        }
        else if (RotationAxis == Axis.y)
        {
            return NeedlePosition.y;
        }
        else if (RotationAxis == Axis.z)
        {
            return NeedlePosition.z;
        }
        return 0.0f ;
    }
}
