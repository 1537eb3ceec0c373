/*
 * Hold-to-repeat edit button that nudges or rescales the selected widget. ButtonDown and ButtonUp
 * set a flag. While the flag is set, each physics step moves the widget 0.01 along local x or y,
 * or asks Scale.ScaleWidget for a scale 0.01 above or below its x scale. Update keeps the button
 * clickable only with a selection, and for scaling only when WidgetDetails permits it.
 */
using UnityEngine;
using UnityEngine.UI;

public class WidgetMover : EditButtonBase
{
	public enum Direction
	{
		Up,
		Down,
		Left,
		Right,
		Expand,
		Shrink
	}

	public Direction MoveDirection;

    private bool buttonDown;

	/// <summary>
	/// Change per physics step: at 50 fixed steps a second, holding a button moves the widget 0.5
	/// units a second.
	/// </summary>
	float stepSize = 0.01f;

    public void Update()
    {
		bool bEnable = false;

		// Move buttons need a selection to be clickable. Scale buttons also need the
		// selected widget's WidgetDetails, with CanScale set.
		if (MoveDirection == Direction.Expand || MoveDirection == Direction.Shrink)
		{
			WidgetDetails details = EditMenuController.currSelectedItem != null ? EditMenuController.currSelectedItem.GetComponent<WidgetDetails>() : null;
			if (details != null && details.CanScale)
			{
				bEnable = true;
			}
		}
		else if (EditMenuController.currSelectedItem != null)
		{
			bEnable = true;
		}

		gameObject.GetComponent<Button>().interactable = bEnable;
    }

    /// <summary>
    /// Running in FixedUpdate ties the repeat rate to the fixed timestep instead of the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        if (buttonDown)
        {
            if (EditMenuController.currSelectedItem == null)
            {
                return;
            }

			// Scale permission is checked again because the selection can change while the button
			// is held.
			if (MoveDirection == Direction.Expand || MoveDirection == Direction.Shrink)
			{
				WidgetDetails details = EditMenuController.currSelectedItem.GetComponent<WidgetDetails>();
				if (details == null || !details.CanScale)
				{
					return;
				}
			}

            GameObject currSelectedObj = EditMenuController.currSelectedItem;
            Vector3 pos = currSelectedObj.transform.localPosition;
            switch (MoveDirection)
            {
                case Direction.Up:
                    {
                        currSelectedObj.transform.localPosition = new Vector3(pos.x, pos.y + stepSize, pos.z);
                    }
                    break;
                case Direction.Down:
                    {
                        currSelectedObj.transform.localPosition = new Vector3(pos.x, pos.y - stepSize, pos.z);
                    }
                    break;
                case Direction.Right:
                    {
                        currSelectedObj.transform.localPosition = new Vector3(pos.x + stepSize, pos.y, pos.z);
                    }
                    break;
                case Direction.Left:
                    {
                        currSelectedObj.transform.localPosition = new Vector3(pos.x - stepSize, pos.y, pos.z);
                    }
                    break;
				case Direction.Expand:
					{
						// The new scale comes from the x axis alone, so 1.0 becomes 1.01 on Expand
						// and 0.99 on Shrink.
						Scale.ScaleWidget(currSelectedObj, currSelectedObj.transform.localScale.x + stepSize);
					}
					break;
				case Direction.Shrink:
					{
						Scale.ScaleWidget(currSelectedObj, currSelectedObj.transform.localScale.x - stepSize);
					}
					break;
            }
        }
    }

    public void ButtonDown()
    {
        buttonDown = true;
    }

    public void ButtonUp()
    {
        buttonDown = false;
    }
}
