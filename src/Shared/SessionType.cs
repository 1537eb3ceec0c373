namespace Shared
{
	/// <summary>
	/// The session numbers the fetchers write into UpdateData.SessionType; -1 is unknown.
	/// </summary>
	public enum SessionType
	{
		Unknown = -1,
		Practice = 0,
		Qualify = 1,
		Race = 2,
		Warmup = 3
	}
}
