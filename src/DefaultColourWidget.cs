using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colour swatch of an edit panel: it only keeps and shows the colour; the panel reads
/// CurrentColour when it closes.
/// </summary>
public class DefaultColourWidget : BaseColourWidget
{
	public override void SetColour(Color col)
	{
		CurrentColour = col;
		gameObject.GetComponent<Image>().color = col;
	}
}
