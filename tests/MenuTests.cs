/*
 * Drives the program through App.Run commands that call component methods by object path, press
 * keys and advance frames, then checks the scene graph, the loaded scenes, the store state and the
 * client log. Each test starts its own App from TestData.Start and ends with app.Quit, so no state
 * carries from one test to the next. Store tests set the running game through Main. Before buying,
 * they steer the purchase outcome with UnityPurchasing.SucceedNextPurchase; without that call the
 * purchase fails.
 */
using System.Linq;
using Host;
using Shared;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TestData;

/// <summary>The main menu's panels and navigation, the store and demo mode.</summary>
public class MenuTests
{
	/// <summary>
	/// Container of the store's product cells. Products reads each cell's name text in child order,
	/// so the asserted order follows the order of the cells.
	/// </summary>
	const string Cells = "MainMenu/Store/Items/myScroller/Container";

	/// <summary>
	/// Scene names in load order; in every test that checks them, scene 0 is Base.
	/// </summary>
	static string[] Scenes() => Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToArray();

	static string[] Products() => App.Find(Cells).GetComponentsInChildren<ItemCellView>().Select(c => c.nameText.text).ToArray();

	/// <summary>
	/// True only while the demo canvas is active, since GameObject.Find skips inactive objects.
	/// </summary>
	static bool DemoShown() => GameObject.Find("Main/DemoObject/DemoCanvas") != null;

	[Fact]
	public void PanelsOpenAndTheBackKeyClosesTheTopOneThenQuits()
	{
		var app = Start();
		app.Run("call MainMenu/DemoInfo DemoInfo.OnOkButton");
		app.Run("call MainMenu/StoreButton MenuEnabler.Toggle");
		app.Run("call MainMenu/SettingsButton MenuEnabler.Toggle");
		app.Run("call MainMenu/Store StoreGui.ShowInfoList");
		// The store, settings and the info screen make three stacked menus, and each Escape below
		// closes the most recent one first.
		Assert.Equal(3, MenuCloser.MaxDepth);

		app.Run("key Escape");
		Assert.Null(GameObject.Find("MainMenu/Store/WidgetInfoScreen"));
		Assert.NotNull(GameObject.Find("MainMenu/Settings"));
		app.Run("key Escape");
		Assert.Null(GameObject.Find("MainMenu/Settings"));
		Assert.NotNull(GameObject.Find("MainMenu/Store"));
		app.Run("key Escape");
		Assert.Null(GameObject.Find("MainMenu/Store"));
		Assert.False(app.Quitting);

		// With every panel closed, the fourth Escape falls through to quitting the app.
		app.Run("key Escape");
		Assert.True(app.Quitting);
		app.Quit();
	}

	[Fact]
	public void MainMenuButtonAndTheBackKeyGoBackToTheMainMenu()
	{
		var app = Start();
		GameObject menu = GameObject.Find("MainMenu");
		app.Run("call MainMenu MainMenu.OpenSimracingSelection");
		app.Frames(2);
		Assert.Equal(new[] { "Base", "MainMenu" }, Scenes());
		// Unity's overloaded == treats a destroyed object as null, which Assert.Null would not.
		// This checks that the menu object found earlier was destroyed, even though a MainMenu
		// scene is loaded again after the two frames.
		Assert.True(menu == null);

		// LoadScene swaps MainMenu for DashboardEditor beside Base within this one Run; afterwards
		// Escape needs two frames to bring MainMenu back.
		app.Run("call Main ContextController.LoadScene DashboardEditor");
		Assert.Equal(new[] { "Base", "DashboardEditor" }, Scenes());
		app.Run("key Escape");
		app.Frames(2);
		Assert.Equal(new[] { "Base", "MainMenu" }, Scenes());
		app.Quit();
	}

	[Fact]
	public void StoreListsTheProductsAndAFailedPurchaseUnlocksNothing()
	{
		var app = Start();
		Main.SetRunningGame(GameType.AssettoCorsa);
		app.Frames(1);
		// Assetto Corsa needs a product, so without one the demo canvas shows one frame after the
		// game is set.
		Assert.True(DemoShown());

		app.Run("call MainMenu/StoreButton MenuEnabler.Toggle");
		Assert.Equal(new[] { "ac_unlock", "cmasters_unlock", "pcars_unlock", "rfactor_unlock", "simbin_s3s_unlock" }, Products());
		app.Run("call " + Cells + "/ItemCellView0 ItemCellView.OnSelected");
		Assert.StartsWith("Product ac_unlock", App.Find("MainMenu/Store/descriptionText").GetComponent<Text>().text);
		app.Run("call MainMenu/Store StoreGui.BuySelectedProduct");

		// No success was queued, so the purchase fails: the list keeps all five products and demo
		// mode stays on.
		Assert.Contains("Purchasing product: 'ac_unlock'\r\nPurchase Failed!", Main.ClientLog);
		Assert.Equal(5, Products().Length);
		Assert.False(Main.bFullDataMode);
		Assert.True(DemoShown());
		app.Quit();
	}

	[Fact]
	public void APurchaseThatSucceedsRefreshesTheListAndTurnsOnFullData()
	{
		var app = Start();
		Main.SetRunningGame(GameType.AssettoCorsa);
		app.Run("call MainMenu/StoreButton MenuEnabler.Toggle");
		app.Run("call " + Cells + "/ItemCellView0 ItemCellView.OnSelected");
		// Queues success for the next ac_unlock purchase. The owned product then drops out of the
		// list, and full data mode replaces the demo canvas.
		UnityPurchasing.SucceedNextPurchase("ac_unlock");
		app.Run("call MainMenu/Store StoreGui.BuySelectedProduct");

		Assert.DoesNotContain("ac_unlock", Products());
		Assert.True(Main.bFullDataMode);
		Assert.False(DemoShown());
		app.Quit();
	}

	[Fact]
	public void EachGameNeedsItsProductAndNothingCountsWhileTheStoreIsNotInitialised()
	{
		var app = Start();
		// Only these games run in full data mode with nothing bought; every other GameType needs a
		// product.
		GameType[] free = { GameType.None, GameType.iRacing, GameType.LFS, GameType.BeamNG };
		foreach (GameType game in System.Enum.GetValues(typeof(GameType)))
			Assert.Equal(free.Contains(game), Main.Store.ShouldRunInFullDataMode(game));

		// After these two purchases, F1_2017, DirtSeries and PCARS_UDP pass, while
		// AssettoCorsa_UDP and rF2 stay locked.
		UnityPurchasing.SucceedNextPurchase("cmasters_unlock");
		Main.Store.PurchaseProduct("cmasters_unlock");
		UnityPurchasing.SucceedNextPurchase("pcars_unlock");
		Main.Store.PurchaseProduct("pcars_unlock");
		Assert.True(Main.Store.ShouldRunInFullDataMode(GameType.F1_2017));
		Assert.True(Main.Store.ShouldRunInFullDataMode(GameType.DirtSeries));
		Assert.True(Main.Store.ShouldRunInFullDataMode(GameType.PCARS_UDP));
		Assert.False(Main.Store.ShouldRunInFullDataMode(GameType.AssettoCorsa_UDP));
		Assert.False(Main.Store.ShouldRunInFullDataMode(GameType.rF2));

		// Once the store fails to initialise, bought products stop counting, while free games
		// still pass.
		Main.Store.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable);
		Assert.Contains("Billing disabled!", Main.ClientLog);
		Assert.False(Main.Store.ShouldRunInFullDataMode(GameType.F1_2017));
		Assert.True(Main.Store.ShouldRunInFullDataMode(GameType.LFS));
		app.Quit();
	}

	[Fact]
	public void CompatibilityScreenListsTheGamesAndTheWidgetsOfTheChosenOne()
	{
		const string Games = "MainMenu/Store/WidgetInfoScreen/Games/myScroller/Container";
		var app = Start();
		app.Run("call MainMenu/StoreButton MenuEnabler.Toggle");
		app.Run("call MainMenu/Store StoreGui.ShowInfoList");
		GameItemCellView[] games = App.Find(Games).GetComponentsInChildren<GameItemCellView>();
		// None, TestData, RBR and Grid2 are kept off the compatibility list.
		Assert.DoesNotContain(games, g => new[] { "None", "TestData", "RBR", "Grid2" }.Contains(g.nameText.text));

		// The call path needs the cell object's name, so the F1_2017 cell is found by its shown
		// text first.
		app.Run("call " + Games + "/" + games.First(g => g.nameText.text == "F1_2017").name + " GameItemCellView.OnSelected");
		string[] widgets = App.Find("MainMenu/Store/WidgetInfoScreen/Widgets").GetComponentsInChildren<WidgetCompatibilityItemCellView>()
			.Select(c => c.nameText.text).ToArray();
		Assert.Contains("Gear", widgets);
		Assert.DoesNotContain("ABS Active", widgets);
		app.Quit();
	}
}
