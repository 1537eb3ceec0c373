/*
 * Each frame, turns the needle to RPM (or a test value) above the static minimum, floored at zero,
 * once RPMGauge sets the ratio.
 */
using UnityEngine;

public class DynamicRPMReader : NeedleBase 
{
	public static float RPMRatio = 0;
	public static float MinimumRPM;

	public bool bTestRPM;
	public int TestRPM;
	// Update is called once per frame
	void Update () 
	{
		if (RPMRatio == 0) return;

		float RPM;
		if (bTestRPM)
		{
			RPM = TestRPM;
		}
		else
		{
			RPM = DataAccessor.Rpm; // in rpm
		}

		if (RPM < MinimumRPM)
		{
			RPM = 0;
		}
		else
		{
			RPM = RPM - MinimumRPM;
		}

		SetToValue(RPM, RPMRatio);
	}
}
