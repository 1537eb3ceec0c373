/*
 * Shows and edits the selected widget's layer, which is its world z position. Update refreshes the
 * field each frame and disables it when there is no selection or the widget's WidgetDetails does
 * not allow layering. Select and DeSelect pause and resume that refresh, so typing is not
 * overwritten.
 */
using UnityEngine;
using UnityEngine.UI;

public class Layer : MonoBehaviour
{
    public InputField LayerInput;

    private Transform Widget;
    private bool bSelected = false;


    void Update()
    {
        // While the field is being typed into, both the text and the cached Widget are left alone.
        if (bSelected)
            return;

        if (EditMenuController.currSelectedItem == null
            || EditMenuController.currSelectedItem.GetComponent<WidgetDetails>() == null
            || EditMenuController.currSelectedItem.GetComponent<WidgetDetails>().AllowLayer == false)
        {
            LayerInput.interactable = false;
            LayerInput.text = string.Empty;
            return;
        }

        LayerInput.interactable = true;

        Widget = EditMenuController.currSelectedItem.transform;
        LayerInput.text = Widget.transform.position.z.ToString();
    }

    public void Select()
    {
        bSelected = true;
    }

    public void DeSelect()
    {
        bSelected = false;
    }

    #region Edit Layer
    /// <summary>
    /// Values of zero or below, and text that is not a number, are dropped and the widget keeps its
    /// layer.
    /// </summary>
    public void OnEndEditLayer(string value)
    {
        // An item must still be selected here, since the transform is read from the selection
        // again.
        Widget = EditMenuController.currSelectedItem.transform;
        float val;

        if (!float.TryParse(value, out val) || val <= 0)
        {
            return;
        }

        // Only z changes: layer 3 moves (1, 2, 5) to (1, 2, 3).
        Widget.transform.position = new Vector3(Widget.transform.position.x, Widget.transform.position.y, val);
    }
    #endregion
}
