/*
 * Two-step copy-and-paste button that shares the static bHasCopied flag. The first press clones
 * the selected widget under DashScene.CopyPaste and deselects the original. The second press moves
 * that clone under the current page's parent and selects it. The icon shows which step comes next,
 * and while a copy is held the button stays enabled even with nothing selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuplicateWidget : EditButtonBase
{
    public Sprite CopyIcon;
    public Sprite PasteIcon;
    public Image ButtonImage;

    public static bool bHasCopied = false;

    private GameObject duplicateWidget;

    /// <summary>
    /// Hides EditButtonBase.Update and does not call it, so the enable state is decided entirely
    /// here.
    /// </summary>
    new void Update()
    {
        if (bHasCopied)
            ButtonImage.sprite = PasteIcon;
        else
            ButtonImage.sprite = CopyIcon;

        if (EditMenuController.currSelectedItem != null)
        {
            WidgetDetails details = EditMenuController.currSelectedItem.GetComponent<WidgetDetails>();
            gameObject.GetComponent<Button>().interactable = details != null && details.CanDuplicate;
        }
        else if(bHasCopied == true)
        {
            gameObject.GetComponent<Button>().interactable = true;
        }
        else
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
    }

    public void DuplicateSelectedWidget()
    {
        if (!bHasCopied)
            Copy();
        else
            Paste();
    }

    private void Copy()
    {
        if (EditMenuController.currSelectedItem == null)
            return;

        GameObject originalWidget = EditMenuController.currSelectedItem;
        // Deselection runs before Instantiate, so the clone copies the original after DeselectEdit
        // has been applied to it.
        EditMenuController.DeselectSelectedItem();

        duplicateWidget = Instantiate(originalWidget, DashScene.CopyPaste) as GameObject;
        // Instantiate appends "(Clone)" to the name; restoring it gives the copy the original's
        // name.
        duplicateWidget.name = originalWidget.name;

        bHasCopied = true;
    }

    private void Paste()
    {
        duplicateWidget.transform.SetParent(PageController.GetCurrentParent());
        WidgetSelector.SelectWidget(duplicateWidget);

        bHasCopied = false;
    }
}
