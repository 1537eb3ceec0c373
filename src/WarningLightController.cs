/*
 * Drives one warning light and picks its state by priority each frame. Edit mode shows red, then
 * the pit limiter shows green. After that come a yellow flag, a blue flag and low fuel in red, and
 * otherwise the light is off. The four colours are copied once in Start from the WarningLights
 * object in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningLightController : MonoBehaviour
{
	public GameObject LightPrefab;
	Color RedWarn;
	Color YellowWarn;
	Color BlueWarn;
	Color GreenWarn;

	public BaseLight Light;

	public bool bShowFlags = true;
	public bool bShowPitLimiter = true;
	public bool bShowFuelWarn = true; 

	// Use this for initialization
	void Start()
	{
		WarningLights Lights = FindObjectOfType<WarningLights>();
		RedWarn = Lights.RedWarn;
		YellowWarn = Lights.YellowWarn;
		BlueWarn = Lights.BlueWarn;
		GreenWarn = Lights.GreenWarn;
	}

	// Update is called once per frame
	void Update()
	{
		if (EditMenuController.bIsEditMode)
		{
			Light.SetColour(RedWarn);
			Light.bIsOn = true;
			Light.UpdateLight();
			// Both early returns also skip the fuel and flag checks below.
			return;
		}

		if (bShowPitLimiter && DataAccessor.PitLimiterOn)
		{
			Light.SetColour(GreenWarn);
			Light.bIsOn = true;
			Light.UpdateLight();
			return;
		}


		float FuelRatio = 1f;
		// A capacity of zero or less leaves the ratio at 1, so no fuel warning unless the
		// threshold is above 1. Example: 5 of 50 gives 0.1.
		if (DataAccessor.FuelCapacity > 0)
		{
			FuelRatio = DataAccessor.Fuel / DataAccessor.FuelCapacity;
		}

		Shared.FlagType Flag = DataAccessor.Flag;
		if (bShowFlags && Flag == Shared.FlagType.Yellow)
		{
			Light.SetColour(YellowWarn);
			Light.bIsOn = true;
		}
		else if (bShowFlags && Flag == Shared.FlagType.Blue)
		{
			Light.SetColour(BlueWarn);
			Light.bIsOn = true;
		}
		else if (bShowFuelWarn && FuelRatio < DashboardSettings.LowFuelWarning)
		{
			Light.SetColour(RedWarn);
			Light.bIsOn = true;
		}
		else
		{
			Light.bIsOn = false;
		}

		Light.UpdateLight();
	}
}
