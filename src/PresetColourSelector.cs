using UnityEngine;

// needs to be added to any colour presets
public class PresetColourSelector : MonoBehaviour 
{
    /// <summary>
    /// Read from the button's own image at Start, so the preset colour is set in the editor.
    /// </summary>
    public Color imageColour;

    void Start()
    {
        imageColour = gameObject.GetComponent<UnityEngine.UI.Image>().color;
    }

    public void SelectColour()		// this is called when the colour preset button that has this script on it is clicked
    {
        ColourTrayPanel.CallingColourWidget.SetColour(imageColour);
        ColourTrayPanel.CloseColourTrayPanel();
    }
}
