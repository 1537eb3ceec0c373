using UnityEngine;
using System.Collections.Generic;
using TouchScript.Hit;

public class WidgetSelector : MonoBehaviour
{
	public bool bSelected = false;

    float Layer;

	private static List<int> PrevSelections = new List<int> ();

	void Update()
	{
		// Exiting edit mode drops any selection this widget holds.
		if (bSelected && !EditMenuController.bIsEditMode)
		{
			DeselectEdit();
		}
	}

	public static void RecalcSelectedWidgetsBounds()
	{
		RecalcWidgetsBounds (EditMenuController.currSelectedItem);
	}

    public static void RecalcWidgetsBounds(GameObject widget)
    {
        WidgetSelector selector = widget.GetComponent<WidgetSelector>();
        if (selector) // only root widget has this script
        {
            selector.FitColliderToChildren(widget);
        }
    }


    #region "Event Handlers"
	void OnEnable()
	{
		GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;
	}

	void OnDisable()
	{
		GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
	}
	#endregion

    public void FitColliderToChildren(GameObject parentObject)
    {
    }

    
    // event callbacks
    void transformHandler(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Tapping an unselected widget selects it, unless another widget is already selected. Tapping
    /// the selected one cycles to the nearest widget under the touch that has not already been
    /// picked in this run.
    /// </summary>
    void tappedHandler(object sender, System.EventArgs e)
    {

		// there is already a widget selected, so don't try and select anything else
		if (!EditMenuController.bIsEditMode || DuplicateWidget.bHasCopied)
		{
			return;
		}

		if (!bSelected && EditMenuController.currSelectedItem != null)
		{
			return;
		}

		if (!bSelected)
		{
			SelectForEdit ();		// try and select the currently clicked widget
		}
		else
		{
			DeselectEdit ();		// deselect the currently selected widget

			TouchScript.Gestures.TapGesture tapGesture = sender as TouchScript.Gestures.TapGesture;

			// search for objects under the touch and select one other than the current one if there is one
			// create a ray based on the position touched and cast in forward direction of widget
			// find which is the closest widget and select that
			HitData hitData = tapGesture.GetScreenPositionHitData();
			Ray r = new Ray(new Vector3(hitData.Point.x, hitData.Point.y, -1), transform.forward);
			float closestZ = float.MaxValue;
			GameObject closestObject = null;
			// Picks the lowest world z, which is treated as the front-most widget. A hit on a widget's
			// child counts as that widget; a hit outside any widget is skipped.
			foreach (RaycastHit ray_hit in Physics.RaycastAll(r))
			{
				WidgetSelector hitWidget = ray_hit.transform.GetComponentInParent<WidgetSelector>();
				if (hitWidget == null)
				{
					continue;
				}
				GameObject currObj = hitWidget.gameObject;
				if (!PrevSelections.Contains(currObj.GetInstanceID()) && currObj.transform.position.z < closestZ)
				{
					closestZ = currObj.transform.position.z;
					closestObject = currObj;
				}
			}

            // only select the next items if there is a next widget
			if (closestObject != null)
			{
				closestObject.GetComponent<WidgetSelector>().SelectForEdit();
			}
			else // deselect everything
			{
                // Once every overlapping widget has been visited, the run resets and the next tap
                // starts over.
                ClearSelectionRun();
			}
		}
    }

    public void ClearSelectionRun()
    {
        PrevSelections.Clear();
    }

	// static used within context
	public static void SelectWidget(GameObject widget)
	{
		WidgetSelector widgetSelect = widget.GetComponent<WidgetSelector>();

		if (widgetSelect != null)
		{
			widgetSelect.SelectForEdit();
		}
	}

    public void SelectForEdit()
    {

		bSelected = true;
		EditMenuController.SetSelectedItem (gameObject);
		GetComponent<TouchScript.Behaviors.Transformer>().enabled = true;
		GetComponent<TouchScript.Gestures.TransformGestures.TransformGesture>().enabled = true;
		// Records this pick so repeated taps on a stack of widgets move through each one in turn.
		PrevSelections.Add(gameObject.GetInstanceID());
    }

    public void DeselectEdit()
    {	        

		GetComponent<TouchScript.Behaviors.Transformer>().enabled = false;
		GetComponent<TouchScript.Gestures.TransformGestures.TransformGesture>().enabled = false;
        bSelected = false;

		// Turns the touch transform gestures off again so a deselected widget cannot be dragged.
		EditMenuController.NotifyItemDeselected ();
    }
}
