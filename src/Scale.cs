/*
 * X/Y panel for the selected widget's local scale, locked for widgets whose WidgetDetails
 * disallows scaling, plus a uniform-scale field that rejects zero, negative and non-numeric input.
 */
using UnityEngine;

public class Scale : ModifyWidgetBase
{
    void Update()
    {
        var widget = CheckForSelectedWidget(true);

        if (widget != null)
            UpdateEditField(widget.localScale);
    }

    public void OnEndEditS(string value)
    {
        var widget = GetWidget();

        float val;

        if (!float.TryParse(value, out val) || val <= 0)
        {
            return;
        }

        ScaleWidget(widget.gameObject, val);
    }

    public static void ScaleWidget(GameObject widget, float value)
    {
        // The factor is taken from x, so x becomes exactly value and y keeps its ratio to x. For
        // example, value 2 on (4, 2, 1) gives factor 0.5 and (2, 1, 1); z is not changed.
        float scaleFactor = value / widget.transform.localScale.x;

        widget.transform.localScale =
            Vector3.Scale(widget.transform.localScale, new Vector3(scaleFactor, scaleFactor, 1));
    }

    #region Edit Scale X/Y
    public void OnEndEditX(string value)
    {
        var widget = GetWidget();
        widget.localScale = EditX(value, widget.localScale);
    }

    public void OnEndEditY(string value)
    {
        var widget = GetWidget();
        widget.localScale = EditY(value, widget.localScale);
    }
    #endregion
}
