/*
 * Shows the store's products in an EnhancedScroller and pushes the chosen product's description
 * and ID into StoreGui. LoadScrollList takes the product list from Main.Store, registers this
 * object as delegate and recycle handler, and reloads. The scroller then asks GetNumberOfCells and
 * GetCellView for rows. A tapped cell calls CellViewSelected, which marks exactly one item
 * selected and updates the GUI.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class StoreScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
	private List<StoreItemData> _data;

	public EnhancedScroller myScroller;
	public ItemCellView itemCellViewPrefab;
	private StoreGui storeGuiRef;

	void Awake()
	{
		// A null cell returns at once, so this selects nothing.
		CellViewSelected (null);
	}

	void Start()
	{
		// Found in Start, before the first load, because CellViewSelected writes to it.
		storeGuiRef = FindObjectOfType<StoreGui>();

		LoadScrollList ();
	}

	public void LoadScrollList()
	{
		if (_data != null) 
		{
			// Old items lose their callbacks so they cannot recolour cells that get rebound.
			for (int i = 0; i < _data.Count; i++) 
			{
				_data [i].selectedChanged = null;
			}
		}
    
		// The list comes straight from the store, and its order sets each row's dataIndex.
		_data = Main.Store.GetProducts ();

		myScroller.Delegate = this;

		myScroller.cellViewWillRecycle = CellViewWillRecycle;

		myScroller.ReloadData();
	}

	private void CellViewWillRecycle(EnhancedScrollerCellView cellView)
	{
		(cellView as ItemCellView).Recycle ();
	}


	#region IEnhancedScrollerDelegate
    
	/// <summary>
	/// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting this info</param>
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
	/// <param name="scroller">The scroller requesting the info</param>
	/// <returns>The size of the cell</returns>
    
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return 100f;
	}
    
	/// <summary>
	/// Gets a reference to the cell that should be displayed. You will almost always use the scroller
	/// parameter to call the GetCellView method on the scroller that will recycle an old cell or create a new one.
	/// The dataIndex parameter indicates what data the cell will display, the cellIndex parameter indicates where
	/// within the scroller the index will be.
	/// </summary>
	/// <param name="scroller">The scroller requesting the cell</param>
	/// <param name="dataIndex">The index of the data the scroller is requesting</param>
	/// <param name="cellIndex">The index of the cell within the scroller: for example, the 14th cell within the scroller</param>
	/// <returns></returns>
    
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ItemCellView cellView = scroller.GetCellView(itemCellViewPrefab) as ItemCellView;

		// Reassigned each time because a fetched cell may be a reused one.
		cellView.selected = CellViewSelected;

		cellView.SetData(dataIndex, _data[dataIndex]);

		return cellView;
	}

	#endregion

	private void CellViewSelected(EnhancedScrollerCellView cellView)
	{
		if (cellView == null)
		{
			return;
		}

		int selectedIndex = (cellView as ItemCellView).DataIndex;

		for (int i = 0; i < _data.Count; i++) 
		{
			// With 3 products and index 1 tapped, items 0 and 2 become false and item 1 true; only
			// items that changed fire selectedChanged.
			_data [i].Selected = (selectedIndex == i ? true : false); 
		}

		storeGuiRef.SetDescription (_data [selectedIndex].Description);
		// BuySelectedProduct in StoreGui purchases whatever ID is stored here.
		storeGuiRef.SelectedItemID = _data [selectedIndex].id;

	}
}
