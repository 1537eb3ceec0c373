/*
 * Shared base for the X/Y edit panels, which Position and Scale extend. Each frame a subclass
 * calls CheckForSelectedWidget; it returns and caches the selected transform, or returns null
 * while a field is being edited or nothing is selected. The subclass then writes the returned
 * vector into the two fields. The end-edit handlers read the cached transform back through
 * GetWidget and pass the typed text through EditX or EditY, which replace one component.
 * DeselectAll resumes the refresh on every panel and on the Layer panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ModifyWidgetBase : MonoBehaviour
{
    public InputField XInput;
    public InputField YInput;

    private Transform Widget;
    private bool bSelected = false;

    public Transform GetWidget()
    {
        return Widget;
    }

    public Transform CheckForSelectedWidget(bool bScale = false)
    {
        // While editing, the cached Widget keeps the transform picked before, so end-edit handlers
        // still reach it.
        if (bSelected)
            return null;

        if (EditMenuController.currSelectedItem == null)
        {
            XInput.interactable = false;
            YInput.interactable = false;

            XInput.text = string.Empty;
            YInput.text = string.Empty;

            // The fields are emptied and locked, but the cached Widget is not cleared.
            return null;
        }

        // Stop widgets being scaled
        if (bScale && (EditMenuController.currSelectedItem.GetComponent<WidgetDetails>() == null
            || EditMenuController.currSelectedItem.GetComponent<WidgetDetails>().CanScale == false))
        {
            XInput.interactable = false;
            YInput.interactable = false;
        }
        else
        {
            XInput.interactable = true;
            YInput.interactable = true;
        }

        Widget = EditMenuController.currSelectedItem.transform;
        return Widget;
    }

    public void UpdateEditField(Vector3 editVector)
    {
        XInput.text = editVector.x.ToString();
        YInput.text = editVector.y.ToString();
    }

    public void Select()
    {
        bSelected = true;
    }

    public void DeSelect()
    {
        bSelected = false;
    }

    public static void DeselectAll()
    {
        ModifyWidgetBase[] ModWidget = FindObjectsOfType<ModifyWidgetBase>();

        foreach (var modifyWidget in ModWidget)
        {
            modifyWidget.DeSelect();
        }

        var layerWidget = FindObjectOfType<Layer>();

        if(layerWidget != null)
        {
            layerWidget.DeSelect();
        }
    }

    /// <summary>
    /// On a parse failure this returns the vector unchanged, so the caller's transform value stays
    /// as it was.
    /// </summary>
    public Vector3 EditX(string value, Vector3 editVector)
    {
        try
        {
            var xVal = float.Parse(value);
            // Only x is replaced: "2.5" on (1, 3, 0) gives (2.5, 3, 0).
            editVector = new Vector3(xVal, editVector.y, editVector.z);

            return editVector;
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return editVector;
        }
    }

    /// <summary>
    /// Same as EditX for y: "4" on (1, 3, 0) gives (1, 4, 0), and text that is not a number gives
    /// back (1, 3, 0).
    /// </summary>
    public Vector3 EditY(string value, Vector3 editVector)
    {
        try
        {
            var yVal = float.Parse(value);
            return new Vector3(editVector.x, yVal, editVector.z);
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
            return editVector;
        }

    }
}
