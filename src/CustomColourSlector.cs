using UnityEngine;

// add to colour image in custom select screen
public class CustomColourSlector : MonoBehaviour 
{
    private UnityEngine.UI.Image image;

    void Awake ()
    {
        image = gameObject.GetComponent<UnityEngine.UI.Image>();
        // Starts with whatever colour the first picker found currently holds.
        image.color = FindObjectOfType<uCPf.ColorPicker>().color;
    }

    public void ColourChanged(Color col)
    {
        image.color = col;
    }

    public void SelectColour()				// this is called when the custom select button is click
    {
        // CallingColourWidget must be set by whoever opened the tray.
        ColourTrayPanel.CallingColourWidget.SetColour(image.color);
        ColourTrayPanel.CloseColourTrayPanel();
    }
}
