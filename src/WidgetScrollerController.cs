using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using EnhancedUI.EnhancedScroller;

public class WidgetScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
	List<WidgetData> _data;

    /// <summary>
    /// This is our scroller we will be a delegate for
    /// </summary>
    public EnhancedScroller myScroller;

    /// <summary>
    /// Link to prefab
    /// </summary>
    public WidgetCellView widgetCellViewPrefab;

	void Awake()
	{
		// you generally don't want anything to be selected by default
		// if you select something here, it will not call the OnSelected
		// callback, and the cell will not appear selected until you 
		// tap it again.
		CellViewSelected(null);
	}

	// Use this for initialization
	void Start()
	{
		LoadScrollList ();
	}

	public void LoadScrollList()
	{
		// Remove old callbacks
		if (_data != null)
		{
			// Old items may still be bound to cell views; clearing their callbacks stops stale
			// cells from reacting after the list is rebuilt.
			for (int i = 0; i < _data.Count; i++)
			{
				_data[i].selectedChanged = null;
			}
		}

		_data = new List<WidgetData>();

		List<WidgetInfo> wList = WidgetSpawner.GetWidgetList ();

		Shared.GameType selectedGameType = gameObject.GetComponent<AddWidget> ().GetSelectedFilter ();

		foreach (WidgetInfo wi in wList) {
			// Unknown shows every widget, and a widget with an empty compatibility list counts as
			// compatible with every game.
			if(selectedGameType == Shared.GameType.Unknown || wi.Compatability.Count == 0 || wi.Compatability.Contains(selectedGameType))
				_data.Add (new WidgetData(){ Name=wi.Name });
		}

		// tell the scroller that we want our data managed
		// by this class
		myScroller.Delegate = this;

		// Lets each cell drop its data callback before the scroller reuses it for another index.
		myScroller.cellViewWillRecycle = CellViewWillRecycle;

		// tell the scroller to reload now that we have the data
		myScroller.ReloadData();
	}

	void CellViewWillRecycle(EnhancedScrollerCellView cellView)
	{
		var cell = cellView as WidgetCellView;

		cell.Recycle();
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
	/// This tells the scroller what the size of a given cell will be. Cells can be any size and do not have
	/// to be uniform. For vertical scrollers the cell size will be the height. For horizontal scrollers the
	/// cell size will be the width.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell size</param>
	/// <param name="dataIndex">The index of the data that the scroller is requesting</param>
	/// <returns>The size of the cell</returns>
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 80f;
	}

	/// <summary>
	/// Gets the cell to be displayed. You can have numerous cell types, allowing variable cell sizes
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell</param>
	/// <param name="dataIndex">The index of the data that the scroller is requesting</param>
	/// <param name="cellIndex">The index of the list. This will likely be different from the dataIndex if the scroller is looping</param>
	/// <returns>The cell for the scroller to use</returns>
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// get a reference to a cell
		WidgetCellView cellView = scroller.GetCellView(widgetCellViewPrefab) as WidgetCellView;

		// set the delegate so we can see if our cell has been 
		// selected
		cellView.selected = CellViewSelected;

		// in this example, we just pass the data to our cell's view which will update its UI
		cellView.SetData(dataIndex, _data[dataIndex]);

		// return the cell to the scroller
		return cellView;
	}

    /// <summary>
    /// Callback so we can see if a cell has been selected
    /// </summary>
    /// <param name="cellView"></param>
    void CellViewSelected(EnhancedScrollerCellView cellView)
	{
		// A null cell selects nothing and leaves SelectedPrefab unchanged.
		if (cellView == null)
		{
			return;
		}

		int index = (cellView as WidgetCellView).DataIndex;

		// Exactly one item ends up selected; each changed item repaints its own bound cell through
		// its callback.
		for (int i = 0; i < _data.Count; i++)
		{
			_data[i].Selected = index == i;
		}

		AddWidget.SelectedPrefab = _data[index].Name;
	}
}
