/*
 * Shows a store product's name and price in a reused scroller cell and tints the selection panel
 * from StoreItemData.Selected. SetData moves the selectedChanged subscription from the old item to
 * the new one and applies the current state immediately. Recycle and OnDestroy detach the
 * subscription, and OnSelected forwards taps through the selected delegate.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class ItemCellView : EnhancedScrollerCellView
{
    public UnityEngine.UI.Image selectionPanel;
    public Color selectedColor;
    public Color unSelectedColor;
    public Text nameText;
    public Text priceText;

	private StoreItemData _data;
    public int DataIndex { get; private set; }

	private void OnDestroy()
	{
		if (_data != null) 
		{
			_data.selectedChanged = null;
		}
	}

    public void SetData(int dataIndex, StoreItemData data)
    {
		if (_data != null)
		{
			_data.selectedChanged = null;
		}

        DataIndex = dataIndex;
		_data = data;
   
        nameText.text = data.Name;
        priceText.text = data.Price;

		// Clearing first means this cell is the item's only subscriber.
		_data.selectedChanged = null;
		_data.selectedChanged += SelectedChanged;

		SelectedChanged (data.Selected);
    }

	void SelectedChanged(bool selected)
	{
		if (selected == true)
		{
			selectionPanel.color = selectedColor;
		}
		else
		{
			selectionPanel.color = unSelectedColor;
		}
	}

	public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
	public SelectedDelegate selected;
	public void OnSelected()
    {
		if (selected != null)
		{
			selected(this);
		}
    }

	public void Recycle()
	{
		if (_data != null)
		{
			_data.selectedChanged = null;
		}
	}
}
