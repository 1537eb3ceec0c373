/*
 * Eases a displayed value toward each new reading with Mathf.SmoothDamp, keeping the velocity
 * between calls. After Reset, the next call starts from 0 with zero smooth time.
 */
using UnityEngine;

public class SmoothValue : MonoBehaviour 
{
	bool bReset = true;

	public void Reset()
	{
		bReset = true;
	}

	public float SmoothDamp(float currVal, float smoothTime)
	{
		savedDisplayedValue = displayedValue;

		if (bReset)
		{
			bReset = false;
			smoothTime = 0;
			savedDisplayedValue = 0;
		}

		displayedValue = Mathf.SmoothDamp(savedDisplayedValue, currVal, ref yVelocity, smoothTime);
		
		return displayedValue;
	}

	private float savedDisplayedValue = 0;
	private float displayedValue = 0; 
	private float yVelocity = 0;
}
