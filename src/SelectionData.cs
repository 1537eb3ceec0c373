using UnityEngine;

/// <summary>
/// One list entry. Selected raises selectedChanged so a cell can redraw without the list knowing
/// about the cell.
/// </summary>
public class SelectionData  
{
	public delegate void SelectedChangedDelegate(bool val);

	public string ImagePath;
	public string Description;
	public string SceneName;
	public bool bLoadFromEditor;
	public bool bUserDashboard;

	public SelectedChangedDelegate selectedChanged;

	/// <summary>
	/// A private variable to hold our selected value
	/// </summary>
	bool _selected = false;

	/// <summary>
	/// Our selected property. We use this along with a delegate so the cell can react to the change.
	/// You can use whatever method works best in your situation. This has the benefit of not being inherently
	/// tied to our cell. It loosley couples the two together.
	/// </summary>
	public bool Selected
	{
		get { return _selected; }
		set
		{
			// Only a real change fires the callback, so setting every item each time a cell is
			// picked notifies just the old and new selections.
			if (_selected != value)
			{
				_selected = value;
				// Null after LoadScrollList detaches old items, so the check is needed.
				if (selectedChanged != null)
					selectedChanged(_selected);
			}
		}
	}
}
