/*
 * X/Y panel for the selected widget's world position. Update shows x and y, and the end-edit
 * handlers replace one coordinate while keeping z, which the Layer panel edits.
 */
using UnityEngine;
using UnityEngine.UI;

public class Position : ModifyWidgetBase
{
    void Update()
    {
        var widget = CheckForSelectedWidget();

        if (widget != null)
            UpdateEditField(widget.position);
    }

    #region Edit Position X/Y
    public void OnEndEditX(string value)
    {
        var widget = GetWidget();
        widget.position = EditX(value, widget.position);
    }

    public void OnEndEditY(string value)
    {
        var widget = GetWidget();
        widget.position = EditY(value, widget.position);
    }
    #endregion
}
