using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// One recycled row in the image list; it binds to an ImageData and mirrors that item's Selected
/// flag in its panel colour.
/// </summary>
public class ImageCellView : EnhancedScrollerCellView
{
    /// <summary>
    /// A private reference to the cell data
    /// </summary>
    private ImageData _data;
    public Image selectionPanel;
    public UnityEngine.Color selectedColor;
    public UnityEngine.Color unSelectedColor;

    public Image TextureImage;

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
    /// This function updates the cell's data, and its UI.  For ImageCellView types of cells,
    /// the cell shows the data's texture as a sprite.
    /// </summary>
    /// <param name="dataIndex"></param>
    /// <param name="data">The data used for this cell view.</param>
    public void SetData(int dataIndex, ImageData data)
    {
        // be sure to turn off this view's handler if one already exists (another view may hold that
        // data now), and drop the sprite made for it
        if (_data != null)
        {
            _data.selectedChanged -= SelectedChanged;
            Destroy(TextureImage.sprite);
        }

        this.DataIndex = dataIndex; 
        this._data = data;
        // A new sprite is built on every bind, covering the whole texture with a centred pivot;
        // the cast yields null when the texture is not a Texture2D. The previous bind's is destroyed
        // above.
        Sprite newSprite =  Sprite.Create(_data.texture as Texture2D, new UnityEngine.Rect(0, 0, _data.texture.width, _data.texture.height), new UnityEngine.Vector2(0.5f, 0.5f));
        TextureImage.sprite = newSprite;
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
        if(selected)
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
        // Nothing happens when no controller has wired the callback yet.
        if (selected != null)
            selected(this);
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
