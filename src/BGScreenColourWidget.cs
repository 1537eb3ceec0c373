/*
 * Swatch for one of the three colours of the selected item's BackgroundUpdater, chosen by Target.
 * On enable it fetches the colour tray, then shows the stored colour on its Image and in
 * CurrentColour. SetColour writes a picked colour to the swatch, CurrentColour and the matching
 * updater field together, so all three stay equal.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGScreenColourWidget : BaseColourWidget 
{
	public enum ColourTarget { BackgroundColour, BacklightColour, ShiftColour }
	public ColourTarget Target;

	private BackgroundUpdater GetBackgroundUpdater()
	{
		return EditMenuController.currSelectedItem.GetComponentInChildren<BackgroundUpdater>();
	}

	void OnEnable () 
	{
		base.PresetColourSelector = this.GetColourTrayCanvas();

		BackgroundUpdater updater = GetBackgroundUpdater();

		// White is kept only if Target holds a value outside the three enum members.
		Color col = Color.white;

		switch (Target)
		{
			case ColourTarget.BackgroundColour: col = updater.BackgroundColour; break;
			case ColourTarget.BacklightColour: col = updater.BacklightColour; break;
			case ColourTarget.ShiftColour: col = updater.ShiftColour; break;
		}

		Image image = this.gameObject.GetComponent<Image>();
		image.color = col;
		CurrentColour = col;
	}

	public override void SetColour(Color col)
	{
		CurrentColour = col;
		BackgroundUpdater updater = GetBackgroundUpdater();

		this.gameObject.GetComponent<Image>().color = col;

		switch (Target)
		{
			case ColourTarget.BackgroundColour: updater.BackgroundColour = col; break;
			case ColourTarget.BacklightColour: updater.BacklightColour = col; break;
			case ColourTarget.ShiftColour: updater.ShiftColour = col; break;
		}
	}
}
