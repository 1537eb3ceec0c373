using UnityEngine;

public class WidgetData
{
    public delegate void SelectedChangedDelegate(bool val);

    public string Name;

    public SelectedChangedDelegate selectedChanged;

    bool _selected;

    /// <summary>
    /// Gets or sets whether this data item is selected.
    /// </summary>
    /// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
    public bool Selected {
        get { return _selected; }
        // Raises selectedChanged only on an actual change, so assigning the same value twice
        // notifies nothing.
        set {
            if (_selected != value) {
                _selected = value;
                if (selectedChanged != null) {
                    selectedChanged(_selected);
                }
            }
        }
    }
}
