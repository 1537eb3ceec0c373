/*
 * Displays one compatible widget's name in a scroller cell; unlike the game and store cells it has
 * no selection handling.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class WidgetCompatibilityItemCellView : EnhancedScrollerCellView
{
    public Image selectionPanel;
    public Text nameText;

	private WidgetCompatibilityItemData _data;
    public int DataIndex { get; private set; }

    public void SetData(int dataIndex, WidgetCompatibilityItemData data)
    {
        DataIndex = dataIndex;
        _data = data;

        nameText.text = data.Name;
    }
}
