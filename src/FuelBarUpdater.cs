/*
 * Sizes the bar each frame to fuel over capacity (30 of 60 gives 0.5): full in edit mode, empty
 * when capacity is zero or less.
 */
using UnityEngine;

public class FuelBarUpdater : SolidBarBase 
{
	void Start()
	{
		Init();
	}
	void Update()
	{
		if(EditMenuController.bIsEditMode)
		{
			SetBarSize(1.0f);
			return;
		}
		
		float fuelLevel = DataAccessor.Fuel;
		float maxFuel = DataAccessor.FuelCapacity;

		if(maxFuel > 0) //avoid division by zero
		{
			float lerperValue = fuelLevel/maxFuel;
			SetBarSize(lerperValue);
		}
		else
		{
			SetBarSize(0);
		}
	}
}
