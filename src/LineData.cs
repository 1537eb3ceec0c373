using UnityEngine;

/// <summary>
/// This is the model used by the LineCellView
/// </summary>
public class LineData {
    /// <summary>
    /// This is a delegate for what to do when the cell's selected state changes
    /// </summary>
    /// <param name="val"></param>
    public delegate void SelectedChangedDelegate(bool val);

    /// <summary>
    /// Zero-based position of the point in the list, shown as the row label.
    /// </summary>
    public int number;
    /// <summary>
    /// A struct field, so UpdateFromUI can change its parts in place on this object.
    /// </summary>
    public Vector2 position;

    /// <summary>
    /// This is a reference to the function that will be called when the Selected property changes
    /// </summary>
    public SelectedChangedDelegate selectedChanged;

    private bool _selected;
    /// <summary>
    /// This property is used to determine if the cell is selected.  When it changes, it broadcasts the change.
    /// </summary>
    public bool Selected
    {
        get
        {
            return _selected;
        }

        set
        {
            // Only a real change notifies, so repeatedly setting the same value causes no repaint.
            if (_selected != value)
            {
                _selected = value;

                //fire the changed delegate
                if (selectedChanged != null)
                    selectedChanged(_selected);
            }
        }
    }
}
