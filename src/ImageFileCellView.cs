using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Scroller row for a file or folder. It links itself to the data's selection callback.
/// </summary>
public class ImageFileCellView : EnhancedScrollerCellView 
{
    private ImageFileData _data;
    public Image selectionPanel;
    public Color selectedColor;
    public Color unSelectedColor;
    public Image TextureImage;
    public Text FileNameText;

    public int DataIndex { get; private set; }
    public SelectedDelegate selected;

    public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);

    void OnDestroy()
    {
        if(_data != null)
        {
            _data.selectedChanged = null;
        }
    }


    public void SetData(int dataIndex, ImageFileData data)
    {
        // Recycled views can still be attached to their previous data. Only this view's link is cut
        // (another view may hold that data now), so an old row does not recolour this view. A
        // sprite made for the previous data goes with it.
        if (_data != null)
        {
            _data.selectedChanged -= SelectedChanged;
            if (_data.texture)
            {
                Destroy(TextureImage.sprite);
            }
        }

        DataIndex = dataIndex;
        _data = data;

        FileNameText.text = data.fileName;

        if(_data.texture)
        {
            Sprite mySprite = Sprite.Create((Texture2D)_data.texture, new Rect(0.0f,0.0f, _data.texture.width, _data.texture.height), new Vector2(0.5f, 0.5f));
            TextureImage.sprite = mySprite;
            TextureImage.preserveAspect = true;
        }
        
        // Clearing the callback first keeps only one handler, even when the same data is bound
        // twice.
        _data.selectedChanged = null;
        _data.selectedChanged += SelectedChanged;
        // Applies the current selection colour at once, because the setter fires only on a change.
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

    public void OnSelected()
    {
        if (selected != null)
        {
            selected(this);
        }
    }
    
    /// <summary>
    /// Called via a CellViewWillRecycle event handler assigned to the scroller. This is called
    /// right before the cell is recycled and happens to each cell view when the scroller's
    /// ReloadData is called.
    /// </summary>
    public void Recycle() {
        if (_data != null) {
            _data.selectedChanged = null;
        }
    }
}
