/*
 * Edits the selected item's background shift point with the base class slider, writing into
 * BackgroundUpdater.RPMShiftPoint by reference; SetDefaultValue moves the slider to the default.
 */
using UnityEngine;

public class BGRPMShiftPoint : RPMShiftPointBase 
{
	private BackgroundUpdater GetBackgroundUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<BackgroundUpdater>();
	}

	void OnEnable () 
	{
		this.Enable(GetBackgroundUpdater().RPMShiftPoint, 100f);
	}

	public void SliderChange(float value)
	{
		this.SliderChange(value, ref GetBackgroundUpdater().RPMShiftPoint);
	}

	public void SetDefaultValue()
	{
		RPMSliderControl.value = DashboardSettings.DefaultRPMShiftPoint;
	}
}
