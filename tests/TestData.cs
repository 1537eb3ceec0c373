using System;
using System.IO;

static class TestData
{
	/// <summary>An empty folder of its own for one run's saved files.</summary>
	public static string NewFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "dashpanel-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}
}
