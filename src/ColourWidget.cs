/*
 * Colour swatch for the setting picked by Target: enabling it shows the global text colour, and
 * SetColour stores a new one and refreshes the widgets that use it.
 */
using UnityEngine;
using UnityEngine.UI;


public class ColourWidget : BaseColourWidget
{

	public enum ColourTarget
	{
		TextColour
	}

	public ColourTarget Target;

	void OnEnable()
	{
		Color col = Color.white;
		switch(Target)
		{
		case ColourTarget.TextColour:
			col = UpdateTextData.GlobalColour;
			break;

		}

		CurrentColour = col;
		gameObject.GetComponent<Image>().color = CurrentColour;

	}
	

	public override void SetColour(Color col)
	{
		CurrentColour = col;
		gameObject.GetComponent<Image>().color = CurrentColour;

		switch (Target)
		{
		case ColourTarget.TextColour:
			UpdateTextData.GlobalColour = col;
			DashboardSettings.ChangeTextColour();
			break;
		}
	}

}
