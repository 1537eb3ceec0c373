/*
 * Fills an EnhancedScroller with the widgets usable with a chosen game. LoadScrollList builds a
 * new list of names from WidgetSpawner's widget list, registers itself as the delegate and
 * reloads. The scroller then pulls rows through GetNumberOfCells and GetCellView. The game list
 * controller calls it when a game is tapped and when that controller is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using Shared;

public class WidgetCompatibilityScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
	private List<WidgetCompatibilityItemData> _data;

	public EnhancedScroller myScroller;
	public WidgetCompatibilityItemCellView itemCellViewPrefab;

	public void LoadScrollList (GameType SelectedGame)
	{
		// A new list replaces the old one on every call, so rows never carry over between games.
		_data = new List<WidgetCompatibilityItemData> ();

		// For GameType.None the list stays empty and the scroller reloads with zero rows.
		if (SelectedGame != GameType.None)
		{
			List<WidgetInfo> widgetList = WidgetSpawner.GetWidgetList ();

			foreach (WidgetInfo widget in widgetList) 
			{
				//We add widget if: Selected game is none, no compatibility is set or game is in compatibility list
				if (SelectedGame == GameType.None || widget.Compatability.Count == 0 || (widget.Compatability.Contains(SelectedGame)))
				{
					// A widget with an empty Compatability list counts as working with every game;
					// a widget that lists only one game appears just for that game.
					_data.Add (new WidgetCompatibilityItemData{ Name = widget.Name});
				}
			}

		}

		myScroller.Delegate = this;

		myScroller.ReloadData ();
	}
	#region IEnhancedScrollerDelegate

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
		WidgetCompatibilityItemCellView cellView = scroller.GetCellView(itemCellViewPrefab) as WidgetCompatibilityItemCellView;

		// No selection wiring is set because these rows are display-only.
		cellView.SetData(dataIndex, _data[dataIndex]);

		return cellView;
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
		// Fixed 100-unit rows, the same size the other scrollers use.
		return 100f; 
	}

	/// <summary>
	/// This tells the scroller the number of cells that should have room allocated. This should be the length of your data array.
	/// </summary>
	/// <param name="scroller">The scroller that is requesting this info</param>
	/// <returns>The number of cells</returns>

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return _data.Count;
	}

	#endregion
}
