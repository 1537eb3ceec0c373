using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using EnhancedUI.EnhancedScroller;

public class WidgetCellView : EnhancedScrollerCellView
{
    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);

    WidgetData _data;

    public int DataIndex { get; private set; }
    public Image selectionPanel;
    public Color selectedColor;
    public Color unSelectedColor;
    public Text descrtiptionText;

    // the delegate that we will use for when selected
    public SelectedDelegate selected;

    /// <summary>
    /// The cell view does not own the data item, so it only detaches its own callback and leaves
    /// the item itself intact.
    /// </summary>
    void OnDestroy()
    {
        // if we are destroyed by the scroller, just remove the callback 
        if (_data != null) {
            _data.selectedChanged = null;
        }
    }

    public void SetData(int dataIndex, WidgetData data)
    {
        // Detach from the previous data item first, otherwise a reused cell would keep repainting
        // for an item it no longer shows.
        if (_data != null) {
            _data.selectedChanged = null;
        }

        DataIndex = dataIndex;
        _data = data;
        descrtiptionText.text = _data.Name;
        _data.selectedChanged = null;
        _data.selectedChanged = SelectedChanged;
        // Paint the current state directly, because the setter only raises the callback when the
        // value changes.
        SelectedChanged(data.Selected);
    }

    void SelectedChanged(bool selected)
    {
        if (selected) {
            selectionPanel.color = selectedColor;
        } else {
            selectionPanel.color = unSelectedColor;
        }
    }

    public void OnSelected()
    {
        // call the delegate from the controller so it 
        // knows we have been selected, pass along a reference to the cell
        if (selected != null) {
            selected(this);
        }
    }

    public void Recycle()
    {
        // This is just in case our cellview is being destroyed when the 
        // delegate is called.
        if (_data != null) {
            _data.selectedChanged = null;
        }
    }
}
