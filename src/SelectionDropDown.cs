/*
 * Dropdown that turns off full-screen tap handling while its option list is open and turns it back
 * on when the list is destroyed, so taps on the list do not also change page or selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionDropDown : Dropdown
{
    protected override GameObject CreateDropdownList(GameObject template)
    {
        EditMenuController.ToggleWidgetTouch(false);
        return base.CreateDropdownList(template);
    }

    protected override void DestroyDropdownList(GameObject dropdownList)
    {
        EditMenuController.ToggleWidgetTouch(true);
        base.DestroyDropdownList(dropdownList);
    }
}
