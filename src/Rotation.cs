using UnityEngine;
using UnityEngine.UI;

public class Rotation : MonoBehaviour
{
    public InputField RotationInput;

    private Transform Widget;
    private bool bSelected = false;


    void Update()
    {
        if (bSelected)
            return;

        if (EditMenuController.currSelectedItem == null 
            || EditMenuController.currSelectedItem.GetComponent<WidgetDetails>() == null
            || EditMenuController.currSelectedItem.GetComponent<WidgetDetails>().CanRotate == false)
        {
            RotationInput.interactable = false;
            RotationInput.text = string.Empty;
            return;
        }

        RotationInput.interactable = true;

        Widget = EditMenuController.currSelectedItem.transform;
        RotationInput.text = Widget.transform.localRotation.eulerAngles.z.ToString();
    }

    public void Select()
    {
        bSelected = true;
    }

    public void DeSelect()
    {
        bSelected = false;
    }

    #region Edit Rotation
    /// <summary>
    /// Only 0 to 360 degrees is accepted; other values and text that is not a number put the
    /// current angle back into the field.
    /// The widget is rotated about z only, and any x or y rotation is reset to zero.
    /// </summary>
    public void OnEndEditRotation(string value)
    {
        Widget = EditMenuController.currSelectedItem.transform;
        float val;

        if (!float.TryParse(value, out val) || val < 0 || val > 360)
        {
            RotationInput.text = Widget.transform.localRotation.eulerAngles.z.ToString();
            return;
        }

        Widget.transform.localRotation = Quaternion.Euler(0,0, val);
    }
    #endregion
}
