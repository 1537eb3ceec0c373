/// <summary>
/// Holds a store product's ID, display name, price text, description and receipt flag, with a
/// Selected setter that notifies only on change.
/// </summary>
public class StoreItemData  {

	public string id; 
	public string Name;
	public string Price;
	public string Description;
	public bool bHasReciept;

	public delegate void SelectedChangedDelegate(bool val);
	public SelectedChangedDelegate selectedChanged;

	private bool _selected;
	public bool Selected
	{
		get { return _selected;  }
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
}
