using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// One editable row in the line point list, showing the point index and its X and Y text fields.
/// </summary>
public class LineCellView : EnhancedScrollerCellView
{
    /// <summary>
    /// A private reference to the cell data
    /// </summary>
    private LineData _data;
    public Image selectionPanel;
    public UnityEngine.Color selectedColor;
    public UnityEngine.Color unSelectedColor;

    public Text Number;
    public InputField Xposition;
    public InputField Yposition;

    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
    /// <summary>
    /// This is the single event with parameters
    /// </summary>
    public SelectedDelegate selected;

    /// <summary>
    /// This is the dataIndex set by the controller representing which data set this cell is currently representing
    /// </summary>
    public int DataIndex { get; private set; }


    #region cell lifetime
    /// <summary>
    /// This callback is made when the cell view is about to be recycled or destroyed. It's a chance
    /// to clean up other items that may need cleanup.
    /// </summary>
    private void OnDestroy()
    {
        // make sure we remove the pubsub             
        if (_data != null)
        {
            // Drops the data item's link back to this view so a later Selected change does not
            // call into a destroyed cell.
            _data.selectedChanged = null;
        }
    }
    #endregion

    /// <summary>
    /// This function updates the cell's data, and its UI.  For LineCellView types of cells,
    /// the cell shows the point's number and its x and y positions.
    /// </summary>
    /// <param name="dataIndex"></param>
    /// <param name="data">The data used for this cell view.</param>
    public void SetData(int dataIndex, LineData data)
    {
        // be sure to turn off the handler if one already exists 
        if (_data != null)
            _data.selectedChanged = null;

        this.DataIndex = dataIndex;
        this._data = data;
        Number.text = _data.number.ToString();
        Xposition.text = _data.position.x.ToString();
        Yposition.text = _data.position.y.ToString();

        // Only one listener is kept per data item; assigning rather than adding means the newest
        // bound cell is the only one notified.
        this._data.selectedChanged = null;
        this._data.selectedChanged = SelectedChanged;
        // Paints the current state at once, since the setter only fires on a change and a recycled
        // cell may still show its previous colour.
        SelectedChanged(data.Selected);
    }

    private void SelectedChanged(bool selected)
    {
        if (selected)
        {
            selectionPanel.color = selectedColor;
        }
        else
        {
            selectionPanel.color = unSelectedColor;
        }
    }

    /// <summary>
    /// Called when the user selects the cell.
    /// It calls the event, so the controller knows to refresh the scroller
    /// </summary>
    public void OnSelected()
    {       
        if (selected != null)
            selected(this);
    }

    public void UpdateFromUI()
    {        
        // Writes the typed values into the data item, which GetPositions later reads; throws if
        // either field does not parse as a float.
        _data.position.x = float.Parse(Xposition.text);
        _data.position.y = float.Parse(Yposition.text);
    }    

    #region cell view lifetime
    /// <summary>
    /// This callback fires just before the EnhancedScrollerCellView is detroyed or recycled.
    /// It's a great place to put any code that you need to clean up before destruction.
    /// </summary>
    public void Recycle()
    {
        // remove the pubsubswhen the cell view is recycled or destroyed.
        if (_data != null)
            _data.selectedChanged = null;
    }

    #endregion
}
