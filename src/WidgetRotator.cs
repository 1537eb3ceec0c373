using UnityEngine;
using UnityEngine.UI;

public class WidgetRotator : EditButtonBase
{
    public void Update()
    {
        bool bEnable = false;
        // Clickable only with a selection whose WidgetDetails allows rotation.
        WidgetDetails details = EditMenuController.currSelectedItem != null ? EditMenuController.currSelectedItem.GetComponent<WidgetDetails>() : null;
        if (details != null && details.CanRotate)
        {
            bEnable = true;
        }
        gameObject.GetComponent<Button>().interactable = bEnable;
    }

	public void RotateSelectedWidget()
	{
		if (EditMenuController.currSelectedItem == null)
		{
			return;
		}
		GameObject widget = EditMenuController.currSelectedItem;
		// Cycles 0→90→180→270→0 in quarter turns. The angle is rounded (359.99 reads as 0), so one
		// read back a little below a quarter still turns; any other angle is left unrotated.
		int angle = Mathf.RoundToInt(widget.transform.localRotation.eulerAngles.z) % 360;
		if (angle == 0)
		{
			widget.transform.localRotation = Quaternion.Euler(0, 0, 90);
		}
		else if (angle == 90)
		{
			widget.transform.localRotation = Quaternion.Euler(0, 0, 180);
		}
		else if (angle == 180)
		{
			widget.transform.localRotation = Quaternion.Euler(0, 0, 270);
		}
		else if (angle == 270)
		{
			widget.transform.localRotation = Quaternion.Euler(0, 0, 0);
		}
	}
}
