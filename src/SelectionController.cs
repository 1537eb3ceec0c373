using UnityEngine;
using System.Collections;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;

/// <summary>
/// Feeds the scrolling list of dashboards and turns a tap on a cell into the static scene and
/// layout choice read by SelectionMenu and SaveLoadLayout.
/// </summary>
public class SelectionController : MonoBehaviour, IEnhancedScrollerDelegate
{
    private List<SelectionData> _data;
    /// <summary>
    /// Static so the scroll offset survives leaving and re-entering the selection scene within one
    /// run.
    /// </summary>
    private static float _lastScrollPos = 0;

    public EnhancedScroller myScroller;
    public SelectionCellView selectionCellViewPrefab;

    void Awake()
    {
        // Passing null returns at once, so nothing is selected at start.
        CellViewSelected(null);
    }

    void OnEnable()
    {
        // Clears any earlier choice each time the screen opens, so a stale scene or layout is not
        // loaded before the user taps a cell.
        SelectionMenu.bLoadFromEditor = false;
        SelectionMenu.SelectedScene = string.Empty;

        SaveLoadLayout.DashboardFilename = string.Empty;
        SaveLoadLayout.bBuiltInDashboard = false;

        // Rebuilds the list before subscribing, so the offset saved by Scrolled is not overwritten
        // by the reload's own scroll events.
        LoadScrollList();

        myScroller.scrollerScrolled += Scrolled;
    }

    void OnDisable()
    {
        myScroller.scrollerScrolled -= Scrolled;
    }

    /// <summary>
    /// This function loads our scroller list data
    /// </summary>
    public void LoadScrollList()
    {
        // tell our existing data we don't want callbacks anymore
        if (_data != null)
        {
            // Old items may still be bound to recycled cells; dropping their callbacks stops those
            // cells reacting to items no longer shown.
            for (var i = 0; i < _data.Count; i++)
                _data[i].selectedChanged = null;
        }

        // create a new list of data
        _data = new List<SelectionData>();

        // The only entry without bLoadFromEditor: it opens its scene directly and loads no layout
        // file.
        _data.Add(new SelectionData { SceneName = "DashboardEditor", Description = "Edit new dashboard", ImagePath = "SelectionImages/DashboardEditor" });

        // Every entry with bLoadFromEditor opens the DashboardEditor scene and loads the layout
        // named by SceneName, so SceneName must match a built-in layout file, not a Unity scene.
        _data.Add(new SelectionData { SceneName = "Demo", bLoadFromEditor = true, Description = "Dash using data available in demo mode", ImagePath = "SelectionImages/Demo" });
        _data.Add(new SelectionData { SceneName = "R3EPages", bLoadFromEditor = true, Description = "R3E GT Dash with pages", ImagePath = "SelectionImages/R3EPages" });
        _data.Add(new SelectionData { SceneName = "F1Hybrid2017", bLoadFromEditor = true, Description = "Assetto F1 Hybrid 2017", ImagePath = "SelectionImages/F1Hybrid2017" });
        _data.Add(new SelectionData { SceneName = "CM_F12017", bLoadFromEditor = true, Description = "Codies F1 2017", ImagePath = "SelectionImages/CM_F12017" });
        _data.Add(new SelectionData { SceneName = "AMSUltimate", bLoadFromEditor = true, Description = "AMS Formula Ultimate", ImagePath = "SelectionImages/AMSUltimate" });
        _data.Add(new SelectionData { SceneName = "Cup2017", bLoadFromEditor = true, Description = "Cup car 2017", ImagePath = "SelectionImages/Cup2017" });
        _data.Add(new SelectionData { SceneName = "ClubDash", bLoadFromEditor = true, Description = "Club dash", ImagePath = "SelectionImages/ClubDash" });
        _data.Add(new SelectionData { SceneName = "GT4Cup", bLoadFromEditor = true, Description = "GT4 Supercup", ImagePath = "SelectionImages/GT4Cup" });

        _data.Add(new SelectionData { SceneName = "PiDash", bLoadFromEditor = true, Description = "Pi Dash", ImagePath = "SelectionImages/PiDash" });
        _data.Add(new SelectionData { SceneName = "MD42", bLoadFromEditor = true, Description = "MD42 Analog", ImagePath = "SelectionImages/MD42" });
        _data.Add(new SelectionData { SceneName = "MclrGT", bLoadFromEditor = true, Description = "McLaren GT dash", ImagePath = "SelectionImages/MclrGT" });
        _data.Add(new SelectionData { SceneName = "DashLCD", bLoadFromEditor = true, Description = "LCD data logger", ImagePath = "SelectionImages/DashLCD" });
        _data.Add(new SelectionData { SceneName = "Hybrid", bLoadFromEditor = true, Description = "Hybrid endurance", ImagePath = "SelectionImages/Hybrid" });
        _data.Add(new SelectionData { SceneName = "DDU", bLoadFromEditor = true, Description = "DDU style dashboard", ImagePath = "SelectionImages/DDU" });
        _data.Add(new SelectionData { SceneName = "Indy", bLoadFromEditor = true, Description = "Indy dashboard", ImagePath = "SelectionImages/Indy" });
        _data.Add(new SelectionData { SceneName = "ModernF1", bLoadFromEditor = true, Description = "Modern era turbo F1 dashboard", ImagePath = "SelectionImages/ModernF1" });
        _data.Add(new SelectionData { SceneName = "Gear", bLoadFromEditor = true, Description = "Gear display rotated for portrait mode on phone", ImagePath = "SelectionImages/GearNew" });
        _data.Add(new SelectionData { SceneName = "DigiWithShiftLight", bLoadFromEditor = true, Description = "Digital dash with shift light", ImagePath = "SelectionImages/DigiWithShiftLight" });

        _data.Add(new SelectionData { SceneName = "98T", bLoadFromEditor = true, Description = "AC 98T", ImagePath = "SelectionImages/98T" });
        _data.Add(new SelectionData { SceneName = "F40", bLoadFromEditor = true, Description = "F40", ImagePath = "SelectionImages/F40" });
        _data.Add(new SelectionData { SceneName = "Sports", bLoadFromEditor = true, Description = "Classic sports", ImagePath = "SelectionImages/Sports" });

        _data.Add(new SelectionData { SceneName = "MultiGauge", bLoadFromEditor = true, Description = "Dynamic Multi Gauge - RPM, Speed, Gear", ImagePath = "SelectionImages/MultiGauge" });
        _data.Add(new SelectionData { SceneName = "Classic RPM", bLoadFromEditor = true, Description = "Dynamic classic RPM Gauge", ImagePath = "SelectionImages/Classic RPM" });

        // The user's saved dashboards follow, each named by its file and shown with its preview.
        foreach (var dash in DashFileHelper.DashFiles)
            _data.Add(new SelectionData { SceneName = dash.FileNameNoext + DashFileHelper.Extention, bLoadFromEditor = true, bUserDashboard = true, Description = dash.FileNameNoext, ImagePath = dash.ImageFullPath });

        // The delegate must be set before ReloadData, which asks it for the cell count and the
        // cells.
        myScroller.Delegate = this;
        myScroller.ReloadData(0.0f);

        // scroll to last position
        StartCoroutine(ScrollToPosition(_lastScrollPos));
    }

    /// <summary>
    /// Records each scroll so the list can reopen at the same place.
    /// </summary>
    public void Scrolled(EnhancedScroller scroller, Vector2 val, float scrollPosition)
    {
        _lastScrollPos = scrollPosition;
    }

    /// <summary>
    /// The position is set twice, before and after one frame, so it still holds after the scroller
    /// finishes laying out the cells it has just reloaded.
    /// </summary>
    public IEnumerator ScrollToPosition(float pos)
    {
        myScroller.ScrollPosition = pos;
        yield return 0;
        myScroller.ScrollPosition = pos;
    }

    #region EnhancedScroller Handlers

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // Cell count follows the data list, so adding an entry above needs no other change.
        return _data.Count;
    }

    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
    /// to be uniform. For vertical scrollers the cell size will be the height. For horizontal scrollers the
    /// cell size will be the width.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell size</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every cell is 133 units high; the cell prefab layout must fit this size.
        return 133;
    }

    /// <summary>
    /// Gets the cell to be displayed. You can have numerous cell types, allowing variety in your list.
    /// Some examples of this would be headers, footers, and other grouping cells.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
    /// <returns>The cell for the scroller to use</returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // first, we get a cell from the scroller by passing a prefab.
        // if the scroller finds one it can recycle it will do so, otherwise
        // it will create a new cell.
        SelectionCellView cellView = scroller.GetCellView(selectionCellViewPrefab) as SelectionCellView;
        // Recycled cells keep their old handler, so it is assigned again on every fetch.
        cellView.selected = CellViewSelected;

        // set the data on the cell
        cellView.SetData(dataIndex, _data[dataIndex]);

        // return the cell to the scroller
        return cellView;
    }

    /// <summary>
    /// When a SelectionCellView is selected we need to set the Selected value on our 
    /// data and deselect any previously selected cell.
    /// </summary>
    /// <param name="cellView">Cell view.</param>
    private void CellViewSelected(EnhancedScrollerCellView cellView)
    {
        // Awake passes null to start with no selection.
        if (cellView == null)
            return;

        // The cast assumes every cell came from selectionCellViewPrefab; any other cell type gives
        // null here and throws.
        var newSelectedIndex = (cellView as SelectionCellView).DataIndex;

        // go through and set the selected data to false
        for (var i = 0; i < _data.Count; i++)
            _data[i].Selected = newSelectedIndex == i;

        // Only this branch sets bBuiltInDashboard, telling the editor whether DashboardFilename names
        // a shipped layout or one saved by the user.
        SelectionData data = _data[newSelectedIndex];
        if (data.bLoadFromEditor)
        {
            SelectionMenu.bLoadFromEditor = true;
            SelectionMenu.SelectedScene = "DashboardEditor";
            SaveLoadLayout.DashboardFilename = data.SceneName;
            SaveLoadLayout.bBuiltInDashboard = !data.bUserDashboard;
        }
        else
        {
            SelectionMenu.bLoadFromEditor = false;
            SelectionMenu.SelectedScene = _data[newSelectedIndex].SceneName;
            SaveLoadLayout.DashboardFilename = string.Empty;
            SaveLoadLayout.bBuiltInDashboard = false;
        }

        // The choice opens at once: the base scene's context controller swaps this menu for it.
        FindObjectOfType<ContextController>().LoadScene(SelectionMenu.SelectedScene);
    }

    #endregion
}
