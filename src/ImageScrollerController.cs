using UnityEngine;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;
using System.Collections.Generic;
using UnityEngine.UI;

public class ImageScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
    private List<ImageData> _data;
    /// <summary>
    /// This is our scroller we will be a delegate for
    /// </summary>
    public EnhancedScroller myScroller;

    /// <summary>
    /// This is our small cell prefab
    /// </summary>
    public ImageCellView imageCellViewPrefab;


    /// <summary>
    /// Clears the selection state before any cell exists; the null check in CellViewSelected makes
    /// this a no-op, so it never touches _data.
    /// </summary>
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
    /// Rebuilds the cell data from the image widget currently selected in the edit menu and reloads
    /// the scroller at its top.
    /// </summary>
    public void LoadScrollList()
    {
        // Unhooks the old data items first so cells still holding them stop receiving selection
        // callbacks from a list that is being replaced.
        if(_data != null)
        {
            for (int i = 0; i < _data.Count; i++)
            {
                _data[i].selectedChanged = null;
            }
        }

        // create some data
        _data = new List<ImageData>();
        // Assumes the selected edit item has an ImageWidget child; every available texture becomes
        // one cell, so an empty array gives an empty scroller.
        ImageWidget w = EditMenuController.currSelectedItem.GetComponentInChildren<ImageWidget>();
        for(int i =0; i < w.AvailableTextureInfo.Length; i++)
        {
            _data.Add(new ImageData() { texture = w.AvailableTextureInfo[i].texture });
        }

        // tell the scroller that this script will be its delegate
        myScroller.Delegate = this;

        // hook into the cell view recycled callback so we can clean up pubsubs
        myScroller.cellViewWillRecycle = CellViewWillRecycle;

        // tell the scroller to reload now that we have the data
        myScroller.ReloadData(0f);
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
        // Every image cell is a fixed 400 units tall along the scroll axis.
        return 400f;
    }

    


    #region cell view lifetime
    /// <summary>
    /// This callback fires just before the EnhancedScrollerCellView is detroyed or recycled.
    /// It's a great place to put any code that you need to clean up before destruction.
    /// </summary>
    /// <param name="cellView">The cell view that is about to be recycled or destroyed.</param>
    private void CellViewWillRecycle(EnhancedScrollerCellView cellView)
    {
        (cellView as ImageCellView).Recycle();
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
        ImageCellView cellView = scroller.GetCellView(imageCellViewPrefab) as ImageCellView;
        // Reassigned on every fetch because the scroller may hand back a recycled view that was
        // wired to an earlier controller call.
        cellView.selected = CellViewSelected;
        
        // in this example, we just pass the data to our cell's view which will update its UI
        cellView.SetData(dataIndex,_data[dataIndex]);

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
        // Reached from Awake with null, before _data exists, so this return also guards the loop
        // below.
        if (cellView == null)           
            return;         
        // Setting Selected fires each item's selectedChanged, so only visible cells repaint; items
        // off-screen just keep the flag until a cell binds them.
        int dataIndex = (cellView as ImageCellView).DataIndex; 
        // ensure that only one cell is highlighted at any given time
        for (int i = 0; i < _data.Count; i++)
            _data[i].Selected = dataIndex == i;

        // Applies the choice straight to the widget; the data index matches the texture index
        // because the list was built in AvailableTextureInfo order.
        ImageWidget w = EditMenuController.currSelectedItem.GetComponentInChildren<ImageWidget>();
        w.SetTexture(dataIndex);
    }
}
