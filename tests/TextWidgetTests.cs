using Host;
using UnityEngine;
using Xunit;

public class TextWidgetTests
{
	/// <summary>A fresh run with an empty dashboard open and edit mode closed, so the widgets show data.</summary>
	static App OpenDashboard()
	{
		var app = new App();
		app.Start(TestData.NewFolder());
		app.Run("call Main ContextController.LoadScene DashboardEditor");
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		return app;
	}

	static string Spawn(App app, string widget)
	{
		app.Run("call WidgetSpawner WidgetSpawner.SpawnWidget \"" + widget + "\"");
		return app.Run("show \"Root/Page_001/" + widget + "\"");
	}

	[Fact]
	public void RpmReadoutShowsTheNumberAndAPlaceholderInEditMode()
	{
		App app = OpenDashboard();
		Client.m_updateData.Rpm = 7215;
		Assert.Contains("TextData TextMeshPro.text=\"7215\"", Spawn(app, "RPM"));

		app.Run("call EditMenuController EditMenuController.ShowEditMenu");
		Assert.Contains("TextData TextMeshPro.text=\"9999\"", app.Run("show Root/Page_001/RPM"));
		app.Quit();
	}
}
