/*
 * Button that destroys the selected widget and then waits for the deletion to take effect. Destroy
 * is carried out at the end of the frame, so Update counts the objects tagged Widget each frame
 * and clears the selection once that count drops below the count taken before the call. The button
 * is interactable only while the selected item has a WidgetDetails with CanDelete set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeleteWidget : EditButtonBase
{
    private bool bIsDeleting = false;
    private int preDeleteCount;
    private int widgetCount;

    void OnEnable()
    {
        widgetCount = GameObject.FindGameObjectsWithTag("Widget").Length;
    }
    
    new void Update()
    {
        base.Update();

        if (EditMenuController.currSelectedItem != null)
        {
            // Overrides the base enable state with the widget's CanDelete flag (off without a WidgetDetails).
            WidgetDetails details = EditMenuController.currSelectedItem.GetComponent<WidgetDetails>();
            // base.Update has already disabled the button when nothing is selected; this only
            // narrows the case where an item is selected.
            gameObject.GetComponent<Button>().interactable = details != null && details.CanDelete;
        }

        if(bIsDeleting)
        {
            widgetCount = GameObject.FindGameObjectsWithTag("Widget").Length;

            if(widgetCount < preDeleteCount)
            {
                bIsDeleting = false;
                EditMenuController.NotifyItemDeselected();
            }
        }
    }

    public void DeleteSelectedWidget()
    {
        if (EditMenuController.currSelectedItem == null)
        {
            return;
        }

        bIsDeleting = true;
        preDeleteCount = GameObject.FindGameObjectsWithTag("Widget").Length;

        Destroy(EditMenuController.currSelectedItem);
    }
}
