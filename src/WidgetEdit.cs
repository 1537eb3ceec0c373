/*
 * Button that opens the details panel of the selected widget. Each frame it is made clickable only
 * when the selection's WidgetDetails has a DetailsObject. ShowWidgetDetails instantiates that
 * object as a sibling of the widget.
 */
using UnityEngine;
using UnityEngine.UI;

public class WidgetEdit : EditButtonBase
{
    public Transform SceneObject;
    Transform widgetParent; // parent of the widget we are editing

    WidgetDetails GetWidgetDetails()
    {
        return EditMenuController.currSelectedItem.GetComponent<WidgetDetails>();
    }

    void Update()
    {
        base.Update ();
        if (EditMenuController.currSelectedItem != null)
        {
            WidgetDetails details = GetWidgetDetails();
            if (details == null)
            {
                // A selection without WidgetDetails leaves the button's clickable state unchanged
                // here.
                return; // bail out as the button is already set to non clickable		    
            }
            if (details.DetailsObject == null)
            {
                gameObject.GetComponent<Button>().interactable = false;
            }
            else
            {
                   gameObject.GetComponent<Button>().interactable = true;
            }
        }
    }

    public void ShowWidgetDetails()
    {
        if (EditMenuController.currSelectedItem == null)
        {
            return;
        }
        WidgetDetails details = GetWidgetDetails();
        if (details == null)
        {
            return;
        }
        details.ShowDetails();
    }
}
