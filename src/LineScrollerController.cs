using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Holds the editable copy of a LineWidget's points; rows write into this copy, and the widget is
/// updated only by calls to GetPositions.
/// </summary>
public class LineScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
    private List<LineData> _data;
    
    public EnhancedScroller myScroller;        
    public LineCellView lineCellViewPrefab; 
    /// <summary>
    /// Index of the highlighted row, or -1 when none.
    /// </summary>
    public int SelectedItem = -1;


    private void Awake()
    {
        CellViewSelected(null);
    }

    // Use this for initialization
    private void Start()
    {
        LoadScrollList();
    }

    /// <summary>
    /// Rebuilds the rows from the widget's points; callers copy edits in through GetPositions
    /// first, or any unsaved row edits are lost.
    /// </summary>
    public void LoadScrollList(float scrollPos = 0)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Count; i++)
            {
                // Unhooks and clears the old items, so a stale view cannot repaint from a list
                // that is being replaced.
                _data[i].selectedChanged = null;
                _data[i].Selected = false;
            }
        }

        // create some data
        _data = new List<LineData>();
        LineWidget w = EditMenuController.currSelectedItem.GetComponentInChildren<LineWidget>();
        int listIndex = 0;
        foreach (UnityEngine.Vector2 p in w.LinePositions)
        {
            // Points are copied by value, so rows never alias the widget's list.
            _data.Add(new LineData() { position = new UnityEngine.Vector2(p.x, p.y), number = listIndex});
            listIndex++;
        }

        // tell the scroller that this script will be its delegate
        myScroller.Delegate = this;

        // hook into the cell view recycled callback so we can clean up pubsubs
        myScroller.cellViewWillRecycle = CellViewWillRecycle;

        // tell the scroller to reload now that we have the data
        myScroller.ReloadData(scrollPos);
    }
    #region cell view lifetime
    /// <summary>
    /// This callback fires just before the EnhancedScrollerCellView is detroyed or recycled.
    /// It's a great place to put any code that you need to clean up before destruction.
    /// </summary>
    /// <param name="cellView">The cell view that is about to be recycled or destroyed.</param>
    private void CellViewWillRecycle(EnhancedScrollerCellView cellView)
    {
        (cellView as LineCellView).Recycle();
    }
    #endregion


    /// <summary>
    /// This function builds a cell for use in the scroller
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell</param>
    /// <param name="cellIndex">The requested cell index</param>
    /// <returns></returns>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // first, we get a cell from the scroller by passing a prefab.
        // if the scroller finds one it can recycle it will do so, otherwise
        // it will create a new cell.
        LineCellView cellView = scroller.GetCellView(lineCellViewPrefab) as LineCellView;
        // Reassigned on every fetch because a recycled view may have been wired by an earlier
        // call.
        cellView.selected = CellViewSelected;

        // in this example, we just pass the data to our cell's view which will update its UI
        cellView.SetData(dataIndex, _data[dataIndex]);

        // return the cell to the scroller
        return cellView;
    }

    /// <summary>
    /// When a cell in the scroller is selected, this function updates all of the cells to let them know
    /// which cell was selected.
    /// </summary>
    /// <param name="cellView">The cell that was selected in the scroller</param>
    private void CellViewSelected(EnhancedScrollerCellView cellView)
    {
        // Also reached from Awake, before _data exists, to start with nothing selected.
        if (cellView == null)
        {
            SelectedItem = -1;
            return;
        }

        // Setting Selected fires each item's selectedChanged, so only one row stays highlighted.
        int dataIndex = (cellView as LineCellView).DataIndex;
        // ensure that only one cell is highlighted at any given time
        for (int i = 0; i < _data.Count; i++)
            _data[i].Selected = dataIndex == i;

        SelectedItem = dataIndex;
    }

    /// <summary>
    /// Returns a new list in row order; the caller owns it, and changing it does not affect the
    /// rows.
    /// </summary>
    public List<UnityEngine.Vector2> GetPositions()
    {
        List<UnityEngine.Vector2> pos = new List<UnityEngine.Vector2>();
        
        foreach (LineData data in _data)
        {
            pos.Add(data.position);
        }

        return pos;
    }      

    /// <summary>
    /// This tells the scroller what the size of a given cell will be. Cells can have different sizes, even within the
    /// same scroller. For GridLayoutGroup layouts, this should be the same or smaller than your cell size as defined on the
    /// GridLayoutGroup component.
    /// </summary>
    /// <param name="scroller">The scroller requesting the cell size</param>
    /// <param name="dataIndex">The index of the data that the scroller is requesting</param>
    /// <returns>The size of the cell</returns>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every point row is a fixed 100 units tall along the scroll axis.
        return 100;
    }

    /// <summary>
    /// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
    /// </summary>
    /// <param name="scroller">The scroller that is requesting the data size</param>
    /// <returns>The number of cells</returns>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return _data.Count;
    }
}
