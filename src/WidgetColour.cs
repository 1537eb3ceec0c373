/*
 * Colour picker for the selected widget's text. It shows the colour of the first UpdateTextData
 * found under the widget, and a picked colour is applied only to texts whose IgnoreGlobalValues is
 * set. UpdateWidgetLabelColour copies the colour of the child named TextData onto the child named
 * Label while that label is visible; widgets without a TextData child are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class WidgetColour : BaseColourWidget
{
    public static void UpdateWidgetLabelColour()
    {
        var textData = EditMenuController.currSelectedItem.transform.Find("TextData");
        
        if(textData == null)
            return;

        var widgetText = EditMenuController.currSelectedItem.transform.Find("TextData").GetComponent<UpdateTextData>();
        // Once TextData exists, a child named Label with an UpdateTextData is required as well.
        var widgetLabel = EditMenuController.currSelectedItem.transform.Find("Label").GetComponent<UpdateTextData>();

        if (widgetLabel.gameObject.activeInHierarchy)
        {
            widgetLabel.ChangeColour(widgetText.GetColour());
        }
    }

    void OnEnable()
    {
        PresetColourSelector = this.GetColourTrayCanvas();

        UpdateTextData updateTextData = EditMenuController.currSelectedItem.GetComponentInChildren<UpdateTextData>();
        // With no text under the widget, the swatch keeps its previous colour.
        if(updateTextData == null)
            return;

        CurrentColour = updateTextData.GetColour();
        gameObject.GetComponent<Image>().color = CurrentColour;
    }

    public override void SetColour(Color col)
    {
        CurrentColour = col;
        gameObject.GetComponent<Image>().color = CurrentColour;
        UpdateTextData[] AllTextData = EditMenuController.currSelectedItem.GetComponentsInChildren<UpdateTextData>();
        foreach (var textData in AllTextData)
        {
            if (textData.IgnoreGlobalValues)
            {
                textData.ChangeColour(CurrentColour, true);
            }
        }
    }
}
