using System;
using System.IO;
using Host;
using UnityEngine;

static class TestData
{
	/// <summary>An empty folder of its own for one run's saved files.</summary>
	public static string NewFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "dashpanel-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>A started program with its saved files in the folder given, or in a new one.</summary>
	public static App Start(string folder = null)
	{
		var app = new App();
		app.Start(folder ?? NewFolder());
		return app;
	}

	/// <summary>An empty dashboard opened in the program, in edit mode as a new dashboard opens; live
	/// leaves edit mode, so the widgets show data.</summary>
	public static App OpenDashboard(bool live = false, App app = null)
	{
		app = app ?? Start();
		app.Run("call Main ContextController.LoadScene DashboardEditor");
		if (live) app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		return app;
	}

	/// <summary>The widget added to the page shown, as the add-widget list does.</summary>
	public static GameObject Spawn(App app, string widget)
	{
		app.Run("call WidgetSpawner WidgetSpawner.SpawnWidget \"" + widget + "\"");
		return GameObject.Find("Root/Page_" + PageController.SelectedPage.ToString("000") + "/" + widget);
	}
}
