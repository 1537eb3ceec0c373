/*
 * Mirrors the selected item's BackgroundUpdater settings in four toggles while this panel is
 * active. Every method looks the updater up again under EditMenuController.currSelectedItem, so
 * that item must hold one in its children. Backlight and shift-alarm changes are written at once
 * through the change handlers. Rounded edges and the sim backlight switch are written only when
 * the panel is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGEditScreen : MonoBehaviour 
{
	public Toggle BacklightOnToggle;
	public Toggle SwitchBacklightToggle;
	
	public Toggle RPMShiftAlarmToggle;
	public Toggle RoundEdgesToggle;

	private BackgroundUpdater GetBackgroundUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<BackgroundUpdater>();
	}

	void OnEnable () 
	{
		BackgroundUpdater updater = GetBackgroundUpdater();

		BacklightOnToggle.isOn = updater.bBacklightOn;
		SwitchBacklightToggle.isOn = updater.bSwitchBacklightFromSim;
		RPMShiftAlarmToggle.isOn = updater.bRPMShiftAlarm;
		RoundEdgesToggle.isOn = updater.bRoundEdges;
	}

	private void OnDisable()
	{
		BackgroundUpdater updater = GetBackgroundUpdater();
		updater.bRoundEdges = RoundEdgesToggle.isOn;
		updater.bSwitchBacklightFromSim = SwitchBacklightToggle.isOn;
		// Init re-picks the mesh, so the rounded-edge choice shows as soon as the panel closes.
		updater.Init();

	}

	public void OnBacklightToggleChange(bool bValue)
	{
		BackgroundUpdater updater = GetBackgroundUpdater();
		updater.bBacklightOn = bValue;
	}

	public void OnShiftToggleChange(bool bValue)
	{
		BackgroundUpdater updater = GetBackgroundUpdater();
		updater.bRPMShiftAlarm = bValue;
	}
}
