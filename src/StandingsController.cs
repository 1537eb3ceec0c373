/*
 * Feeds the standings list to an EnhancedScroller. It supplies a row count from
 * StandingsDataHelper, a fixed height of 25 and cells that fill themselves from their data index.
 * Each frame, Update does a full reload when the row count differs from the count at the last
 * reload. Otherwise it only refreshes the cells currently shown, which picks up changed times
 * without rebuilding.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class StandingsController : MonoBehaviour, IEnhancedScrollerDelegate 
{
    public EnhancedScrollerCellView cellViewPrefab;
    public EnhancedScroller myScroller;

    /// <summary>
    /// -1 never equals a count, so the first Update always reloads, even with zero rows.
    /// </summary>
    int reloadSize = -1; 

	void Start () 
	{
        myScroller.Delegate = this;
    }
	
	void Update () 
	{
        if (StandingsDataHelper.StandingsData.Count != reloadSize)
        {
            myScroller.ReloadData(0);
            // The recorded value is the cell count that the scroller got from GetNumberOfCells at
            // reload.
            reloadSize = myScroller.NumberOfCells;
        }
        else
        {
            myScroller.RefreshActiveCellViews();
        }
    }

    #region EnhancedScroller Handlers

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return StandingsDataHelper.StandingsData.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return 25;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        StandingsCellView cellView = scroller.GetCellView(cellViewPrefab) as StandingsCellView;
        cellView.name = "Cell " + dataIndex.ToString();

        cellView.SetData();


        return cellView;
    }

    #endregion
}
