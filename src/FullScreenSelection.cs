/*
 * Handles full-screen taps. Outside edit mode a tap turns to the next page. In edit mode it clears
 * the current selection, unless nothing is selected or MenuCloser.MaxDepth is above 0. The handler
 * is hooked in OnEnable and unhooked in OnDisable, so EditMenuController.ToggleWidgetTouch can
 * switch it through enabled.
 */
using UnityEngine;

public class FullScreenSelection : MonoBehaviour
{
    private PageController _pageController;

    void OnEnable()
    {
        GetComponent<TouchScript.Gestures.TapGesture>().Tapped += tappedHandler;

        // The object named Root is looked up on every enable and must exist and carry a
        // PageController.
        var rootWidget = GameObject.Find("Root");
        _pageController = rootWidget.GetComponent<PageController>();
    }

    void OnDisable()
    {
        GetComponent<TouchScript.Gestures.TapGesture>().Tapped -= tappedHandler;
    }

    private void tappedHandler(object sender, System.EventArgs e)
    {
        if(!EditMenuController.bIsEditMode)
        {
            _pageController.NextPage();
        }

        // ALLOW POPUP TO CLOSE ITSELF
        if(!EditMenuController.bIsEditMode || EditMenuController.currSelectedItem == null || MenuCloser.MaxDepth > 0)
        {
            return;
        }

        if(EditMenuController.currSelectedItem.name == "Root")
        {
            EditMenuController.NotifyItemDeselected();
        }
        else
        {
            // Besides DeselectEdit, the widget's selection run is cleared as well.
            var widgetSelector = EditMenuController.currSelectedItem.GetComponent<WidgetSelector>();
            widgetSelector.DeselectEdit();
            widgetSelector.ClearSelectionRun();
        }
    }
}
