namespace Shared
{
	/// <summary>
	/// The flag shown to the driver; sent as one byte (MessageUpdate).
	/// </summary>
	public enum FlagType
	{
		None,
		Yellow,
		Blue,
		Black,
		White
	}
}
