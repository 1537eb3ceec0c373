/*
 * Checks the light and decoration widgets (RPM lights, warning light and flag, background, box,
 * image, line and track map) by writing Client.m_updateData directly and stepping frames, or by
 * driving their details panels through the App harness. Most tests close the edit menu first so
 * the widgets update as on a live dashboard; every widget is spawned on Page_001 and found there
 * by name. The last test saves a dashboard, reloads the editor scene and reads the settings back
 * from the rebuilt widgets.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DigitalRuby.FastLineRenderer;
using Host;
using Shared;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestData;

public class LightTests
{
	/// <summary>The track map's file: MapUpdater's fixed path is a plain file name in the working
	/// directory here, so a run puts it there.</summary>
	[ModuleInitializer]
	internal static void PutTrackMap()
	{
		// Three rows of x;y;z, the first all zeros; the track map test expects that row to be
		// skipped and the x and z of the others to become its points.
		File.WriteAllText(@"D:\Dev\Projects\RacingDash\_VisualStudio\DashServer\DashServer\bin\Debug\map.txt", "0;0;0\n10.5;0;5.25\n20;0;15\n");
	}

	/// <summary>Selects the widget and opens its edit panel, as the edit menu's button does.</summary>
	static GameObject OpenPanel(App app, string widget, string panel)
	{
		app.Run("call \"Root/Page_001/" + widget + "\" WidgetSelector.SelectForEdit");
		app.Run("call \"Root/Page_001/" + widget + "\" WidgetDetails.ShowDetails");
		return GameObject.Find("Root/Page_001/" + panel + "(Clone)");
	}

	/// <summary>The lights from left to right: "o" lit, "." dark.</summary>
	static string Lit(RPMLightController c) => string.Concat(c.RPMLights.Select(l => l.bIsOn ? "o" : "."));

	/// <summary>
	/// Reads the shared material's colour, which is where these widgets show the colour they chose.
	/// </summary>
	static Color Colour(GameObject go) => go.GetComponent<Renderer>().sharedMaterial.color;

	[Fact]
	public void RpmLightsLightForTheRpmInEachModeAndBlinkAlarmPitLimiterAndDrs()
	{
		App app = OpenDashboard();
		RPMLightController lights = Spawn(app, "RPM Lights").GetComponentInChildren<RPMLightController>();
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		// A ref to the client's data, so the writes below change what the widgets read on the next
		// frame.
		ref UpdateData d = ref Client.m_updateData;
		// With MaxRPM 10000, each RPM below is a fraction: 9500 is 0.95 and 9600 is 0.96.
		d.MaxRPM = 10000;

		// The shift point is 0.954: Peak climbs 0.02 a light to it, PeakStep lights a third at a time,
		// NonLinear follows the curve, Mirror closes in from both ends, Custom lights at each light's
		// own point (without one, at the shift point).
		(RPMLightController.RPMRangeTypes mode, int rpm, string lit)[] cases =
		{
			(RPMLightController.RPMRangeTypes.Peak, 8500, "oooo........"),
			(RPMLightController.RPMRangeTypes.PeakStep, 9000, "oooo........"),
			(RPMLightController.RPMRangeTypes.NonLinearFullRange, 8000, "ooooo......."),
			(RPMLightController.RPMRangeTypes.Mirror, 9000, "ooo......ooo"),
			(RPMLightController.RPMRangeTypes.Custom, 9500, "............"),
			(RPMLightController.RPMRangeTypes.Custom, 9600, "oooooooooooo"),
		};
		// For Custom with no points of its own, 0.95 is under the 0.954 shift point, so all lights
		// stay dark; 0.96 is over it, so all light.
		foreach (var c in cases)
		{
			lights.RPMRangeType = c.mode;
			// Init rebuilds the lights for the new mode before the frame runs.
			lights.Init();
			d.Rpm = c.rpm;
			app.Frames(1, false);
			// The mode sits in both tuples so that a failure names its case.
			Assert.Equal((c.mode, c.lit), (c.mode, Lit(lights)));
		}
		// After the last case, the fifth light shows red.
		Assert.Equal(Color.red, Colour(lights.RPMLights[4].ColourObj));

		// Past 0.98 the lights take the alarm colour and blink.
		d.Rpm = 9850;
		app.Frames(1, false);
		Assert.Equal(Color.red, Colour(lights.RPMLights[0].ColourObj));
		// 9850 is 0.985, past 0.98; twelve frames should show only all dark and all lit, and the
		// set keeps each pattern once, whichever frame blinking starts on.
		var seen = new System.Collections.Generic.SortedSet<string>();
		for (int i = 0; i < 12; i++)
		{
			app.Frames(1, false);
			seen.Add(Lit(lights));
		}
		Assert.Equal(new[] { "............", "oooooooooooo" }, seen);

		// The pit limiter lights the whole bar; with DRS shown the first two lights tell its state.
		d.Rpm = 0;
		d.PitLimiterOn = true;
		app.Frames(1, false);
		Assert.Equal("oooooooooooo", Lit(lights));
		d.PitLimiterOn = false;
		lights.bShowDRS = true;
		// DRS 1 lights the first light; DRS 2 lights the first two, the second in green.
		d.DRS = 1;
		app.Frames(1, false);
		Assert.Equal("o...........", Lit(lights));
		d.DRS = 2;
		app.Frames(1, false);
		Assert.Equal("oo..........", Lit(lights));
		Assert.Equal(Color.green, Colour(lights.RPMLights[1].ColourObj));
		app.Quit();
	}

	[Fact]
	public void WarningLightAndFlagShowTheFlagThenPitLimiterAndLowFuel()
	{
		App app = OpenDashboard();
		Spawn(app, "Warning Light");
		GameObject flag = Spawn(app, "Flag").transform.Find("Flag").gameObject;
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		ref UpdateData d = ref Client.m_updateData;
		// Fuel starts at half of a 100 tank, so low fuel doesn't show while the flags are checked.
		d.FuelCapacity = 100f;
		d.Fuel = 50f;

		d.Flag = FlagType.Yellow;
		app.Frames(1, false);
		// show lists the widget's objects and their values; the warning light's colour is read
		// from that text.
		Assert.Contains("ColourObj MeshRenderer.color=#FFEB04FF", app.Run("show \"Root/Page_001/Warning Light\""));
		Assert.Equal(Color.yellow, Colour(flag));

		d.Flag = FlagType.Blue;
		app.Frames(1, false);
		Assert.Contains("ColourObj MeshRenderer.color=#0000FFFF", app.Run("show \"Root/Page_001/Warning Light\""));
		Assert.Equal(Color.blue, Colour(flag));

		// The pit limiter comes before any flag, low fuel after them.
		d.PitLimiterOn = true;
		app.Frames(1, false);
		Assert.Contains("ColourObj MeshRenderer.color=#00FF00FF", app.Run("show \"Root/Page_001/Warning Light\""));
		d.PitLimiterOn = false;
		d.Flag = FlagType.None;
		// 4 of 100 is low fuel and the light turns red; with no flag, the flag widget shows green.
		d.Fuel = 4f;
		app.Frames(1, false);
		Assert.Contains("ColourObj MeshRenderer.color=#FF0000FF", app.Run("show \"Root/Page_001/Warning Light\""));
		Assert.Equal(Color.green, Colour(flag));
		d.Fuel = 50f;
		app.Frames(1, false);
		// With fuel back at 50 and nothing to warn of, ColourObj no longer appears in the listing.
		Assert.DoesNotContain("ColourObj", app.Run("show \"Root/Page_001/Warning Light\""));
		app.Quit();
	}

	[Fact]
	public void BackgroundTakesTheShiftColourAtTheShiftPointAndBoxCornersFollowItsSize()
	{
		App app = OpenDashboard();
		BackgroundUpdater bg = Spawn(app, "Background").GetComponentInChildren<BackgroundUpdater>();
		BoxWidget box = Spawn(app, "Box").GetComponentInChildren<BoxWidget>();
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		Client.m_updateData.MaxRPM = 8000;
		// 7700 of 8000 is 0.9625 and turns the background to the red shift colour; 7600, or 0.95,
		// stays black.
		Client.m_updateData.Rpm = 7700;
		app.Frames(1, false);
		Assert.Equal(Color.red, Colour(bg.gameObject));
		Client.m_updateData.Rpm = 7600;
		app.Frames(1, false);
		Assert.Equal(Color.black, Colour(bg.gameObject));
		// With the backlight on and RPM below the shift point, the background takes the backlight
		// colour.
		bg.bBacklightOn = true;
		app.Frames(1, false);
		Assert.Equal(bg.BacklightColour, Colour(bg.gameObject));
		bg.RPMShiftPoint = 0.5f; // its own, as its panel sets it
		// 5040 of 8000 is 0.63, past the widget's own 0.5.
		Client.m_updateData.Rpm = 5040;
		app.Frames(1, false);
		Assert.Equal(Color.red, Colour(bg.gameObject));

		// Corners: bottom middle, bottom right, top right, top middle; the top gap opens the top.
		Vector3[] Right() => Enumerable.Range(0, 4).Select(i => box.LineRendererR.GetPosition(i)).ToArray();
		Assert.Equal(new[] { new Vector3(0, -1, 0), new Vector3(2, -1, 0), new Vector3(2, 1, 0), new Vector3(0, 1, 0) }, Right());
		box.Width = 2f;
		box.TopGapSize = 0.5f;
		box.Init();
		// Width 2 moves the right corners from x 2 to x 3, and the top gap starts the top line at
		// 0.5 instead of 0; the left renderer mirrors to -3.
		Assert.Equal(new[] { new Vector3(0, -1, 0), new Vector3(3, -1, 0), new Vector3(3, 1, 0), new Vector3(0.5f, 1, 0) }, Right());
		Assert.Equal(new Vector3(-3, 1, 0), box.LineRendererL.GetPosition(2));
		app.Quit();
	}

	[Fact]
	public void ImagePickedFromAFileIsShownAtItsShape()
	{
		string data = TestData.NewFolder();
		// A 400 by 200 PNG and an empty subfolder give the file list one file and one folder.
		File.WriteAllBytes(Path.Combine(data, "logo.png"), new Texture2D(400, 200).EncodeToPNG());
		Directory.CreateDirectory(Path.Combine(data, "empty"));
		App app = OpenDashboard(false, Start(data));
		ImageWidget image = Spawn(app, "Image").GetComponentInChildren<ImageWidget>();
		// A new image starts on the built-in Carbon texture.
		Assert.Equal("Carbon", image.SelectedTextureName);

		OpenPanel(app, "Image", "ImageDetails");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)\" ImageEdit.OpenImportSelector");
		string list = app.Run("show \"Root/Page_001/ImageDetails(Clone)/ImportSelector\"");
		Assert.Contains("FileNameText Text.text=\"logo.png\"", list);
		// A folder opened, Open again with nothing picked in it opens no folder of the same name there.
		app.Run("call \"Root/Page_001/ImageDetails(Clone)/ImportSelector/myScroller/Container/FileCell0\" ImageFileCellView.OnSelected");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)/ImportSelector\" ImageFileScrollerController.OpenFolder");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)/ImportSelector\" ImageFileScrollerController.OpenFolder");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)\" ImageEdit.OpenImportSelector");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)/ImportSelector\" ImageFileScrollerController.FolderUp");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)/ImportSelector/myScroller/Container/FileCell1\" ImageFileCellView.OnSelected");
		app.Run("call \"Root/Page_001/ImageDetails(Clone)/ImportSelector\" ImageFileScrollerController.OpenFolder");
		// Closing the panel writes the import back to the widget.
		app.Run("call \"Root/Page_001/ImageDetails(Clone)\" MenuCloser.CloseMenu");

		Assert.True(image.bImportedImage);
		Assert.Equal(Path.Combine(Path.GetFullPath(data), "logo.png"), image.ImportFilePath);
		Assert.Equal(400, image.GetComponent<Renderer>().sharedMaterial.mainTexture.width);
		// The 400 by 200 image sets its parent's y scale to 200 / 400 = 0.5 and keeps x at 1.
		Assert.Equal(new Vector3(1f, 0.5f, 1f), image.transform.parent.localScale);
		app.Quit();
	}

	[Fact]
	public void LinePanelRemovesTheSelectedPointOnceAndAddsToAnEmptyLine()
	{
		App app = OpenDashboard();
		LineWidget line = Spawn(app, "Line").GetComponentInChildren<LineWidget>();
		const string panel = "\"Root/Page_001/LineDetails(Clone)\"";
		const string row = "\"Root/Page_001/LineDetails(Clone)/LineScroller/myScroller/Container/LineCell0\" LineCellView.OnSelected";
		OpenPanel(app, "Line", "LineDetails");
		// The row is selected once and RemovePoint called twice; only one point goes, leaving (1,
		// 0).
		app.Run("call " + row);
		app.Run("call " + panel + " LineEdit.RemovePoint");
		app.Run("call " + panel + " LineEdit.RemovePoint");
		Assert.Equal(new[] { new Vector2(1f, 0f) }, line.LinePositions);

		// With no point left, a new one starts at the origin.
		app.Run("call " + row);
		app.Run("call " + panel + " LineEdit.RemovePoint");
		// AddPoint on the empty line adds the origin, and closing the panel writes the list back.
		app.Run("call " + panel + " LineEdit.AddPoint");
		app.Run("call " + panel + " MenuCloser.CloseMenu");
		Assert.Equal(new[] { Vector2.zero }, line.LinePositions);
		app.Quit();
	}

	[Fact]
	public void TrackMapDrawsTheMapFilesPointsOnACommaLocaleDevice()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE uses the comma as its decimal mark, so reading the file's 10.5 must not depend on
		// the culture; the old culture is restored in finally for the other tests.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			App app = OpenDashboard(true);
			FastLineRenderer map = Spawn(app, "Track Map").GetComponentInChildren<FastLineRenderer>();
			// The "0;0;0" row is skipped; the file's x and z are the line's x and y.
			Assert.Equal(new[] { new Vector3(10.5f, 5.25f, 0f), new Vector3(20f, 15f, 0f) }, map.Applied.Select(p => p.Start));
			app.Quit();
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ALineRedrawnEachFrameWhileRootIsSelectedKeepsOneMaterial()
	{
		App app = OpenDashboard();
		LineWidget line = Spawn(app, "Line").GetComponentInChildren<LineWidget>();
		app.Run("pick EditMenuController/EditMenuObject/Selection/SelectionDropdown Root");
		// The material is kept to check that redrawing each frame while Root is selected reuses it
		// rather than creating new ones.
		Material material = line.FLRender.Material;
		app.Frames(3, false);
		Assert.Same(material, line.FLRender.Material);
		app.Quit();
	}

	[Fact]
	public void RpmLightsPanelAppliesLightsAlarmAndCustomPoints()
	{
		App app = OpenDashboard();
		RPMLightController lights = Spawn(app, "RPM Lights").GetComponentInChildren<RPMLightController>();
		const string panel = "Root/Page_001/RPMLightsDetails(Clone)";
		OpenPanel(app, "RPM Lights", "RPMLightsDetails");
		// The blink threshold field shows the 0.98 default as a percent.
		Assert.Contains("BlinkThresholdInput InputField.text=\"98.00%\"", app.Run("show \"" + panel + "/LightsTab\""));

		app.Run("pick \"" + panel + "/LightsTab/NumLightDropDown\" 8");
		app.Run("type \"" + panel + "/LightsTab/AlarmThresholdInput\" 97");
		app.Run("toggle \"" + panel + "/LightsTab/BlinkToggle\" off");
		// The alarm colour is set through the colour widget's code rather than through the tray.
		GameObject.Find(panel + "/LightsTab/AlarmColourWidget").GetComponent<DefaultColourWidget>().SetColour(Color.magenta);

		// The RPM tab: Custom mode, the last light's point typed in, the first light coloured white.
		app.Run("toggle \"" + panel + "/RPMTabButton\" on");
		// By the time the RPM tab opens, the Lights tab's count, alarm threshold, blink and colour
		// are already on the controller.
		Assert.Equal((8, 0.97f, false, Color.magenta), (lights.NumberOfLights, lights.AlarmThreshold, lights.bBlinkEnabled, lights.AlarmColour));
		app.Run("pick \"" + panel + "/RPMTab/LightModeDropDown\" Custom");
		InputField[] points = GameObject.Find(panel + "/RPMTab/RPMPoints/LayoutObject").GetComponentsInChildren<InputField>();
		Assert.Equal(8, points.Length);
		// With no custom points set, each field shows the 0.954 shift point as 95.40%.
		Assert.Equal("95.40%", points[0].text);
		// 99 typed as a percent is stored as 0.99.
		points[7].Type("99");
		GameObject.Find(panel + "/RPMTab/LightColours/LayoutObject").GetComponentsInChildren<LightColourPicker>()[0].SetColour(Color.white);
		app.Run("call " + "\"" + panel + "\" MenuCloser.CloseMenu");

		Assert.Equal(0.99f, lights.RPMCustomStepValues[7], 5);
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		Client.m_updateData.MaxRPM = 10000;
		// 9600 of 10000 is 0.96: the first seven lights, at 0.954, light, and the last, at 0.99,
		// stays dark; below the 0.97 alarm, the first light keeps its white.
		Client.m_updateData.Rpm = 9600;
		app.Frames(1, false);
		Assert.Equal("ooooooo.", Lit(lights));
		Assert.Equal(Color.white, Colour(lights.RPMLights[0].ColourObj));
		// 0.99 lights all eight and is past the alarm, so the lights turn magenta.
		Client.m_updateData.Rpm = 9900;
		app.Frames(1, false);
		Assert.Equal("oooooooo", Lit(lights));
		Assert.Equal(Color.magenta, Colour(lights.RPMLights[0].ColourObj));
		app.Quit();
	}

	[Fact]
	public void LightsAndDecorationsComeBackFromASavedDashboard()
	{
		string data = TestData.NewFolder();
		File.WriteAllBytes(Path.Combine(data, "logo.png"), new Texture2D(300, 100).EncodeToPNG());
		App app = OpenDashboard(false, Start(data));
		RPMLightController lights = Spawn(app, "RPM Lights").GetComponentInChildren<RPMLightController>();
		lights.RPMRangeType = RPMLightController.RPMRangeTypes.Custom;
		// Twelve custom points of 0.5 + i × 0.04, more than the ten lights that are kept.
		lights.RPMCustomStepValues.AddRange(Enumerable.Range(0, 12).Select(i => 0.5f + i * 0.04f));
		lights.NumberOfLights = 10;
		lights.AlarmColour = Color.cyan;
		lights.bShowDRS = true;
		BackgroundUpdater bg = Spawn(app, "Background").GetComponentInChildren<BackgroundUpdater>();
		bg.ShiftColour = Color.magenta;
		bg.bRoundEdges = true;
		BoxWidget box = Spawn(app, "Box").GetComponentInChildren<BoxWidget>();
		box.Width = 3f;
		box.NumSegs = 3;
		ImageWidget image = Spawn(app, "Image").GetComponentInChildren<ImageWidget>();
		image.bImportedImage = true;
		image.ImportFilePath = Path.Combine(data, "logo.png");
		DRSUpdater drs = Spawn(app, "DRS").GetComponentInChildren<DRSUpdater>();
		drs.bDisplayNumber = true;
		drs.DRSOpenColour = Color.blue;
		Spawn(app, "Line").GetComponentInChildren<LineWidget>().LinePositions.Add(new Vector2(2f, 1f));
		Spawn(app, "Tyre Temp Indicator").GetComponentInChildren<TyreTempIndicator>().MaxOptimalTemp = 110f;

		// Saves under the name lights, then reloads the editor scene; two frames let the widgets
		// be rebuilt before each setting is checked.
		SaveLoadLayout.DashboardFilename = "lights";
		app.Run("call EditMenuController EditMenuController.SaveButton");
		app.Run("call Main ContextController.LoadScene DashboardEditor");
		app.Frames(2, false);

		lights = GameObject.Find("Root/Page_001/RPM Lights").GetComponentInChildren<RPMLightController>();
		Assert.Equal((RPMLightController.RPMRangeTypes.Custom, 10, Color.cyan, true), (lights.RPMRangeType, lights.NumberOfLights, lights.AlarmColour, lights.bShowDRS));
		// Light 9's threshold is the tenth point: 0.5 + 9 × 0.04 = 0.86.
		Assert.Equal(0.86f, lights.RPMLights[9].RPMThreshold, 5);
		bg = GameObject.Find("Root/Page_001/Background").GetComponentInChildren<BackgroundUpdater>();
		Assert.Equal((Color.magenta, true), (bg.ShiftColour, bg.bRoundEdges));
		box = GameObject.Find("Root/Page_001/Box").GetComponentInChildren<BoxWidget>();
		Assert.Equal((3f, 3), (box.Width, box.NumSegs));
		// Width 3 puts the bottom right corner at x 4.
		Assert.Equal(new Vector3(4, -1, 0), box.LineRendererR.GetPosition(1));
		image = GameObject.Find("Root/Page_001/Image").GetComponentInChildren<ImageWidget>();
		Assert.Equal(300, image.GetComponent<Renderer>().sharedMaterial.mainTexture.width);
		drs = GameObject.Find("Root/Page_001/DRS").GetComponentInChildren<DRSUpdater>();
		Assert.Equal((true, Color.blue), (drs.bDisplayNumber, drs.DRSOpenColour));
		// The line's two points plus the one added.
		Assert.Equal(3, GameObject.Find("Root/Page_001/Line").GetComponentInChildren<LineWidget>().LinePositions.Count);
		Assert.Equal(110f, GameObject.Find("Root/Page_001/Tyre Temp Indicator").GetComponentInChildren<TyreTempIndicator>().MaxOptimalTemp);
		app.Quit();
	}
}
