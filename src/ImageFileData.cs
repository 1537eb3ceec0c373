/*
 * Row data for the image file list: a name, an icon texture, a folder flag and a selection state
 * whose setter calls selectedChanged only when the value actually changes.
 */
using UnityEngine;

public class ImageFileData
{
	public string fileName;
	public Texture texture;
	public bool bIsFolder;

    public delegate void SelectedChangedDelegate(bool val);

    private bool _selected;
    public bool Selected
    {
        get { return _selected; }
        set
        {
            if (_selected != value)
            {
                _selected = value;
                if (selectedChanged != null)
                {
                    selectedChanged(_selected);
                }
            }
        }
    }
    public SelectedChangedDelegate selectedChanged;
}
