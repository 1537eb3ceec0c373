/*
 * Exercises saving and loading dashboards, with a fresh folder for each test. Open taps a
 * selection cell to load a dashboard scene, widgets are then spawned and edited, and SaveAs goes
 * through the editor's save dialog. Round trips restart the App on the same folder, so the second
 * run reads only what the first one wrote to disk. A favourite ties a saved file to the car model
 * in Client.m_updateData, and the next run opens that file by itself. One test writes an ES2 file
 * by hand to check that a version 1 background tag still loads.
 */
using System.IO;
using Host;
using TMPro;
using UnityEngine;
using Xunit;
using static TestData;

public class SavingTests
{
	/// <summary>
	/// The cell index is appended to this path. Cell 0 opens an unnamed dashboard, since its first
	/// SaveButton asks for a name. Cell 1 is the built-in Demo, and cell 24 is where the saved
	/// dashboard is listed.
	/// </summary>
	const string Cells = "MainMenu/Selection/Scroller/Container/SelectionCell";
	const string Settings = "EditMenuController/DashboardSettings_MenuObject/";

	/// <summary>Opens the selection screen and taps the cell; the chosen dashboard's scene loads.</summary>
	static void Open(App app, int cell)
	{
		app.Run("call MainMenu/SelectionButton MenuEnabler.Toggle");
		app.Run("call " + Cells + cell + " SelectionCellView.OnSelected");
		app.Frames(2, false);
	}

	static void SaveAs(App app, string name)
	{
		// SaveAsButton opens the name dialog even for a named dashboard, unlike SaveButton.
		app.Run("call EditMenuController EditMenuController.SaveAsButton");
		app.Run("type SaveLoadLayout/SaveDialog/Name " + name);
		app.Run("call SaveLoadLayout SaveLoadLayout.SaveDialogButton");
	}

	static TextMeshPro Tmp(GameObject widget, string child = "TextData") => widget.transform.Find(child).GetComponent<TextMeshPro>();

	[Fact]
	public void SaveDialogSavesUnderTheTypedNameAndTheSavedDashboardIsListedAndDeleted()
	{
		string folder = TestData.NewFolder();
		App app = Start(folder);
		Open(app, 0);
		Spawn(app, "Speed");
		// The dashboard has no name yet, so SaveButton opens the dialog. The typed name gets a
		// .lyt extension, and a .png is written beside the file.
		app.Run("call EditMenuController EditMenuController.SaveButton");
		app.Run("type SaveLoadLayout/SaveDialog/Name My Dash");
		app.Run("call SaveLoadLayout SaveLoadLayout.SaveDialogButton");
		Assert.Contains("Message Text.text=\"Saved File: My Dash.lyt\"", app.Run("show SaveLoadLayout"));
		Assert.DoesNotContain("SaveDialog", app.Run("show SaveLoadLayout"));
		string file = Path.Combine(folder, "RacingDashboards", "My Dash.lyt");
		Assert.True(File.Exists(file + ".png"));

		// A named dashboard saves straight over its file.
		File.Delete(file);
		app.Run("call EditMenuController EditMenuController.SaveButton");
		Assert.True(File.Exists(file));
		Assert.DoesNotContain("SaveDialog", app.Run("show SaveLoadLayout"));

		// The back key leaves the editor for the main menu, whose list ends with the saved dashboard.
		app.Run("key Escape");
		// Three frames let the editor leave and the main menu load before the selection screen is
		// opened.
		app.Frames(3, false);
		app.Run("call MainMenu/SelectionButton MenuEnabler.Toggle");
		string cell = app.Run("show " + Cells + "24");
		Assert.Contains("DescriptionText Text.text=\"My Dash\"", cell);
		Assert.Contains("DeleteButton", cell);
		// Deleting removes the .lyt file, its .png and the cell itself.
		app.Run("call " + Cells + "24 SelectionCellView.OnDelete");
		Assert.False(File.Exists(file) || File.Exists(file + ".png"));
		Assert.Null(GameObject.Find(Cells + "24"));
		app.Quit();
	}

	[Fact]
	public void DashboardWithTwoPagesAndSettingsComesBackAsSaved()
	{
		string folder = TestData.NewFolder();
		App app = Start(folder);
		Open(app, 0);
		Spawn(app, "Speed").transform.localPosition = new Vector3(1.5f, -2f, 0);
		app.Run("call Root PageController.AddPage true");
		GameObject rpm = Spawn(app, "RPM");
		rpm.transform.localPosition = new Vector3(-3f, 1f, 0);
		rpm.transform.localScale = new Vector3(2f, 2f, 1f);
		rpm.transform.localRotation = Quaternion.Euler(0, 0, 30);
		// RPM ignores the global text values, so the global blue and font set below must not
		// replace its red text.
		rpm.GetComponentInChildren<UpdateTextData>().IgnoreGlobalValues = true;
		Tmp(rpm).color = Color.red;
		Tmp(rpm, "Label").text = "REVS";

		app.Run("call EditMenuController EditMenuController.ShowDashboardSettings");
		app.Run("pick " + Settings + "TextPanel/FontDropdown Digital");
		GameObject.Find(Settings + "TextPanel/TextColour").GetComponent<ColourWidget>().SetColour(Color.blue);
		app.Run("toggle " + Settings + "Tabs/Car on");
		// The typed 12.5 percent is stored as 0.125 and 90.00% as 0.9, as the checks after the
		// reload show.
		app.Run("type " + Settings + "CarPanel/LowFuel/PercentInputControl 12.5");
		app.Run("type " + Settings + "CarPanel/ShiftPoint/RPMInputControl 90.00%");
		app.Run("call EditMenuController EditMenuController.CloseDashboardSettings");
		SaveAs(app, "Two pages");
		// Quitting and starting again on the same folder makes the checks below read the saved
		// file rather than live objects.
		app.Quit();

		app = Start(folder);
		// The global colour is white again before any dashboard loads, so the blue seen later
		// comes from the file.
		Assert.Equal(Color.white, UpdateTextData.GlobalColour);
		Open(app, 24);
		Assert.Equal("Two pages.lyt", SaveLoadLayout.DashboardFilename);
		Assert.Equal(2, PageController.Pages.Count);
		Assert.Contains("Speed pos=(1.5, -2, 0) scale=(1, 1, 1) rot=0", app.Run("show Root/Page_001"));
		rpm = DashScene.FindByName("RPM");
		Assert.Equal("Page_002", rpm.transform.parent.name);
		Assert.Equal((new Vector3(-3f, 1f, 0), new Vector3(2f, 2f, 1f), 30f),
			(rpm.transform.localPosition, rpm.transform.localScale, Mathf.Round(rpm.transform.localEulerAngles.z)));
		Assert.True(Tmp(rpm).GetComponent<UpdateTextData>().IgnoreGlobalValues);
		Assert.Equal("REVS", Tmp(rpm, "Label").text);

		// The global settings are back and the widgets follow them, except where a widget ignores them.
		app.Run("call Root PageController.NextPage");
		Assert.Equal((Color.blue, "BD-Digital SDF"), (Tmp(DashScene.FindByName("Speed")).color, Tmp(DashScene.FindByName("Speed")).font.name));
		// RPM's text keeps its own red, while its Label, a separate TextMeshPro, still follows the
		// global blue.
		Assert.Equal((Color.red, Color.blue), (Tmp(rpm).color, Tmp(rpm, "Label").color));
		Assert.Equal(Color.blue, ((Material)Resources.Load("WidgetColourMaterial", typeof(Material))).color);
		// Font index 1 is the Digital entry, as the dropdown check below confirms.
		Assert.Equal((1, 0.125f, 0.9f), (UpdateTextData.GlobalFont, DashboardSettings.LowFuelWarning, DashboardSettings.RPMShiftPoint));
		app.Run("call EditMenuController EditMenuController.ShowDashboardSettings");
		Assert.Contains("FontDropdown Dropdown.value=1 \"Digital\"", app.Run("show " + Settings + "TextPanel"));
		app.Run("call EditMenuController EditMenuController.CloseDashboardSettings");
		app.Quit();
	}

	[Fact]
	public void AVersionOneBackgroundLoadsWithTheFixedScaleAndNoTurn()
	{
		App app = OpenDashboard();
		BackgroundUpdater bg = Spawn(app, "Background").GetComponentInChildren<BackgroundUpdater>();
		// The file holds one tag, "bg": version 1, the two switches, the shift point and three colours.
		string file = Path.Combine(NewFolder(), "v1.txt");
		using (var w = new BinaryWriter(File.Create(file)))
		{
			w.Write("ES2\0".ToCharArray());
			// BinaryWriter prefixes each string with its length and writes each int and float as
			// four bytes, so the file layout follows these write calls one by one.
			w.Write(1); w.Write("bg"); w.Write(58);
			w.Write(1); w.Write(true); w.Write(false); w.Write(0.9f);
			// The twelve floats make three colours of four components each.
			for (int i = 0; i < 12; i++) w.Write(1f);
		}
		// The bg tag loads straight into the component, and the version 1 data comes out with
		// scale (5, 5, 1) and identity rotation.
		ES2.Load(file + "?tag=bg", bg);
		Assert.Equal((new Vector3(5, 5, 1), Quaternion.identity), (bg.transform.localScale, bg.transform.localRotation));
		app.Quit();
	}

	[Fact]
	public void BuiltInDashboardLoadsFromTheResourcesAndSavesOnlyUnderANewName()
	{
		App app = Start();
		Open(app, 1);
		// The built-in Demo loads from the resources with file version 6 and a single page.
		Assert.Equal(("Demo", true, 6), (SaveLoadLayout.DashboardFilename, SaveLoadLayout.bBuiltInDashboard, SaveLoadLayout.GlobalFileVersion));
		Assert.Equal(1, PageController.Pages.Count);
		app.Run("call EditMenuController EditMenuController.SaveButton");
		Assert.Contains("SaveDialog", app.Run("show SaveLoadLayout"));
		// SaveButton on a built-in dashboard clears its name and its built-in flag and asks for a
		// new name, so the save goes under that new name.
		Assert.Equal(("", false), (SaveLoadLayout.DashboardFilename, SaveLoadLayout.bBuiltInDashboard));
		app.Run("call SaveLoadLayout/SaveDialog MenuCloser.CloseMenu");
		app.Quit();
	}

	[Fact]
	public void FavouriteOfTheCarOpensByItselfWhenThatCarComesAndCanBeCleared()
	{
		string folder = TestData.NewFolder();
		App app = Start(folder);
		Open(app, 0);
		Spawn(app, "Gear");
		SaveAs(app, "Fav");
		Main.SetRunningGame(Shared.GameType.AssettoCorsa);
		// The favourite is stored against this car model while Assetto Corsa runs.
		Client.m_updateData.CarModel = "ks_mazda";
		app.Run("call EditMenuController EditMenuController.ShowDashboardSettings");
		app.Run("toggle " + Settings + "Tabs/Car on");
		app.Run("call " + Settings + "CarPanel/Favourite SetFavorite.OnSetAsFavClick");
		Assert.Contains("DashText Text.text=\"Fav.lyt\"", app.Run("show " + Settings + "CarPanel/Favourite"));
		app.Run("call EditMenuController EditMenuController.CloseDashboardSettings");
		app.Quit();

		app = Start(folder);
		Main.SetRunningGame(Shared.GameType.AssettoCorsa);
		Client.m_updateData.CarModel = "ks_other";
		// With a different car the main menu stays up. Switching to the favourite's car loads
		// Fav.lyt within three frames, as checked below.
		app.Frames(3, false);
		Assert.NotNull(GameObject.Find("MainMenu"));
		Client.m_updateData.CarModel = "ks_mazda";
		app.Frames(3, false);
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.Equal("Fav.lyt", SaveLoadLayout.DashboardFilename);
		Assert.NotNull(DashScene.FindByName("Gear"));

		app.Run("call EditMenuController EditMenuController.ShowDashboardSettings");
		app.Run("toggle " + Settings + "Tabs/Car on");
		// Clearing the favourite makes the panel show None.
		app.Run("call " + Settings + "CarPanel/Favourite SetFavorite.OnClearFavClick");
		Assert.Contains("DashText Text.text=\"None\"", app.Run("show " + Settings + "CarPanel/Favourite"));
		app.Run("call EditMenuController EditMenuController.CloseDashboardSettings");
		app.Quit();
	}
}
