/*
 * A colour widget that keeps its colour in CurrentColour and shows it on this object's Image. When
 * enabled, it takes the colour tray canvas as its preset selector.
 */
using UnityEngine.UI;

public class LightColourPicker : BaseColourWidget
{
    private void OnEnable()
    {
        // grab colour tray
        this.PresetColourSelector = this.GetColourTrayCanvas();
    }


    public void SetColourIndicator(UnityEngine.Color col)
    {
        CurrentColour = col;
        gameObject.GetComponent<Image>().color = CurrentColour;
    }


    public override void SetColour(UnityEngine.Color col)
    {
        // set tray colour
        this.CurrentColour = col;
        this.gameObject.GetComponent<Image>().color = this.CurrentColour;
    }
}
