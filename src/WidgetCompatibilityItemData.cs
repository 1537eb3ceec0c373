/// <summary>
/// Holds the display name of one compatible widget.
/// </summary>
public class WidgetCompatibilityItemData 
{
	public string Name;
}
