/*
 * Page controls of the edit menu. Next page, new page and delete page each deselect the current
 * item first, then refresh the page number text, the selection dropdown and the delete button.
 * Page 0 cannot be deleted: its delete button is disabled, ConfirmRemovePage ignores it, and
 * deletion goes through a yes/no dialog. A hint shows the first time the panel opens and is
 * remembered under the ES2 key "hintpage".
 */
using UnityEngine;
using UnityEngine.UI;

public class PageEditor : MonoBehaviour
{
    public GameObject DeleteDialog;
    public Button DeleteButton;
    public Text PageNumText;
    public GameObject HintObj;

    private PageController _pageControllerRef;

    void OnEnable()
    {
        _pageControllerRef = DashScene.PageController;
        PageNumText.text = PageController.SelectedPage.ToString();
        UpdateUI();

        if (!ES2.Exists("hintpage"))
        {
            HintObj.SetActive(true);            
            // The key is saved as soon as the hint is shown, so it appears only once even if it is
            // never dismissed.
            ES2.Save(true, "hintpage");
        }
    }

    public void DismissHint()
    {
        HintObj.SetActive(false);
    }

    void OnDisable()
    {
        // Leaving the editor while on page 0 steps to the next page.
        if(PageController.SelectedPage == 0)
        {
            _pageControllerRef.NextPage();
        }
    }

    public void NextPage()
    {
        EditMenuController.DeselectSelectedItem();

        _pageControllerRef.NextPage();
        PageNumText.text = PageController.SelectedPage.ToString();
        SelectionSelecter.UpdateSelectionDropdown();

        UpdateUI();
    }

    public void NewPage()
    {
        EditMenuController.DeselectSelectedItem();

        // The number shown afterwards is whatever page AddPage(true) leaves selected.
        _pageControllerRef.AddPage(true);
        PageNumText.text = PageController.SelectedPage.ToString();
        SelectionSelecter.UpdateSelectionDropdown();

        UpdateUI();
    }

    private void RemovePage()
    {
        EditMenuController.DeselectSelectedItem();

        _pageControllerRef.DeletePage();
        PageNumText.text = PageController.SelectedPage.ToString();
        SelectionSelecter.UpdateSelectionDropdown();

        UpdateUI();
    }

    public void ConfirmRemovePage()
    {
        if (PageController.SelectedPage == 0)
            return;

        DeleteDialog.SetActive(true);
    }

    public void DeleteYes()
    {
        DeleteDialog.SetActive(false);
        RemovePage();
    }

    public void DeleteNo()
    {
        DeleteDialog.SetActive(false);
    }

    private void UpdateUI()
    {
        if (PageController.SelectedPage == 0)
        {
            DeleteButton.interactable = false;
        }
        else
        {
            DeleteButton.interactable = true;
        }    
    }
}
