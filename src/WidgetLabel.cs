/*
 * Toggle that shows or hides the selected widget's child named Label; widgets without one are
 * skipped. With bCopyParentColour set, the text colour is then copied onto the label, which takes
 * effect only when it is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class WidgetLabel : MonoBehaviour
{
    public Toggle LabelToggle;
    public bool bCopyParentColour = true;

    void OnEnable()
    {
        var label = EditMenuController.currSelectedItem.transform.Find("Label");

        if(label == null)
            return;

        LabelToggle.isOn = label.gameObject.activeInHierarchy;
    }

    public void ChangeValue(bool bValue)
    {
        var label = EditMenuController.currSelectedItem.transform.Find("Label");

        if (label == null)
            return;

        label.gameObject.SetActive(bValue);

        if (bCopyParentColour)
        {
            WidgetColour.UpdateWidgetLabelColour();
        }
    }
}
