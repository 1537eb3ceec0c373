/*
 * Holds the dashboard's edit-mode state in statics that other components read directly: whether
 * edit mode is on, whether the dashboard is closing, and the single selected item. The menu key
 * opens edit mode, or leaves it and loads the main menu. Selecting an item first deselects the
 * previous one. The page root, named Root, is cleared directly, while any other item is handed to
 * its WidgetSelector's DeselectEdit. Widget colliders are switched on for edit mode and off when
 * it closes or a load finishes outside it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditMenuController : MonoBehaviour
{
    public static bool bIsClosing;
    public static bool bIsEditMode = false;

    public Camera SceneCamera;
    public GameObject EditMenuObject;
    public GameObject AddWidgetMenuObject;
    public GameObject DashboardSettings_MenuObject;

    public static GameObject currSelectedItem;

    #region Start/Update

    void Start()
    {
        bIsClosing = false;
    }

    void Update()
    {
        if (InputHelper.IsMenuKeyDown())
        {
            if (!bIsEditMode)
            {
                ShowEditMenu();
            }
            else if (MenuCloser.MaxDepth == 0)
            {
                bIsClosing = true;
                DeselectSelectedItem();
                bIsEditMode = false;
                Main.LoadMainMenu();
            }
        }
    }
    #endregion


    #region UI Button functions
    public void ShowEditMenu()
    {
        bIsEditMode = true;

        EditMenuObject.SetActive(true);
        // The camera zooms out from 5 to 6.2 while editing, and CloseEditMenu restores 5.
        SceneCamera.orthographicSize = 6.2f;

        WidgetHelper.EnableAllWidgetColliders();
    }

    public void CloseEditMenu()
    {
        bIsEditMode = false;

        EditMenuObject.SetActive(false);
        SceneCamera.orthographicSize = 5f;

        WidgetHelper.DisableAllWidgetColliders();

        DataAccessor.ClearMap();
    }

    public void ToggleAddWidgetMenu()
    {
        AddWidgetMenuObject.SetActive(!AddWidgetMenuObject.activeSelf);
    }

    public void ShowDashboardSettings()
    {
        DashboardSettings_MenuObject.SetActive(true);
    }

    public void CloseDashboardSettings()
    {
        DashboardSettings_MenuObject.SetActive(false);
    }

    #endregion
    #region SAVE/LOAD
    public void SaveButton()
    {
        DeselectSelectedItem();
        FindObjectOfType<SaveLoadLayout>().SaveLayout();
    }

    public void SaveAsButton()
    {
        // Save As is Save with DashboardFilename emptied first.
        SaveLoadLayout.DashboardFilename = string.Empty;
        SaveButton();
    }

    #endregion

    #region Selected Items

    /// <summary>
    /// The item must not be null: its name and components are read on later deselection, and
    /// DisableUnselectedWidgets is given it right after the old item is deselected.
    /// </summary>
    public static void SetSelectedItem(GameObject item)
    {
        DeselectSelectedItem();

        currSelectedItem = item;
        WidgetHelper.DisableUnselectedWidgets(currSelectedItem);
        SelectionSelecter.UpdateSelectionDropdown();
    }

    public static void DeselectSelectedItem()
    {
        if (currSelectedItem == null)
        {
            return;
        }

        // Root is finished here through NotifyItemDeselected; any other selected item must carry a
        // WidgetSelector.
        if (currSelectedItem.name == "Root")
        {
            NotifyItemDeselected();
        }
        else
        {
            currSelectedItem.GetComponent<WidgetSelector>().DeselectEdit();
        }
    }

    #endregion

    public static void NotifyItemDeselected()
    {
        currSelectedItem = null;

        SelectionSelecter.UpdateSelectionDropdown();
        ModifyWidgetBase.DeselectAll();

        // In edit mode every widget collider is switched back on after a deselection; outside edit
        // mode they are left as they are.
        if (bIsEditMode)
            WidgetHelper.EnableAllWidgetColliders();
    }

    public static void NotifyLoadComplete()
    {
        if (!bIsEditMode)
            WidgetHelper.DisableAllWidgetColliders();
    }

    /// <summary>
    /// Disabling FullScreenSelection runs its OnDisable, which unhooks its tap handler; re-enabling
    /// it hooks the handler again. Nothing happens if no FullScreenSelection exists.
    /// </summary>
    public static void ToggleWidgetTouch(bool bEnable)
    {
        FullScreenSelection ScreenSelection = FindObjectOfType<FullScreenSelection>();

        if (ScreenSelection != null)
        {
            ScreenSelection.enabled = bEnable;
        }
    }
}
