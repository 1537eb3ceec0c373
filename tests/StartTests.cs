/*
 * Starts the app and checks the welcome log, that scene index 1 is MainMenu, that full data mode
 * is on and that no game is running.
 */
using System.IO;
using Host;
using UnityEngine.SceneManagement;
using Xunit;
using static TestData;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void MainStartsInTheBaseSceneAndOpensTheMainMenu()
	{
		var app = Start();

		Assert.Contains("Welcome to DashPanel.", Main.ClientLog);
		Assert.Equal("MainMenu", SceneManager.GetSceneAt(1).name);
		Assert.True(Main.bFullDataMode);
		Assert.Equal(Shared.GameType.None, Global.RunningGame);
		app.Quit();
	}
}
