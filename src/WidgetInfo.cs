/*
 * Plain data class pairing a Name string with a list of compatible game types.
 */
using System.Collections.Generic;

public class WidgetInfo
{
	public string Name;
	public List<Shared.GameType> Compatability;
}
