/*
 * Colour picker for the selected item's GearUpdater shift alarm: enabling shows the current alarm
 * colour, and each SetColour updates the swatch, CurrentColour and the updater at once, so nothing
 * is written on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearShiftAlarmColourWidget : BaseColourWidget 
{
	GearUpdater GetGearUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<GearUpdater>();
	}

	void OnEnable () 
	{
		PresetColourSelector = GetColourTrayCanvas();
        Image image = base.gameObject.GetComponent<Image>();
		image.color = GetGearUpdater().ShiftAlarmColour;
        CurrentColour = image.color;
	}

    public override void SetColour(Color col)
    {
        CurrentColour = col;
        GearUpdater updater = GetGearUpdater();
        Image image = base.gameObject.GetComponent<Image>();
        image.color = col;
        updater.ShiftAlarmColour = col;
    }
}
