/*
 * Creates one threshold entry, passing its value and a fixed 110 to Enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class RPMPointCustom : RPMShiftPointBase 
{
	public void Init(float shiftPoint)
	{
		Enable(shiftPoint, 110f);
	}
}
