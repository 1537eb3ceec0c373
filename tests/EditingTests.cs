/*
 * Drives the dashboard editor through the App harness's text commands (tap, call, type, pick,
 * toggle, key) and checks the scene objects and static editor state that each command leaves.
 * Every test opens a fresh dashboard, spawns widgets onto Page_001, and then reads results through
 * EditMenuController.currSelectedItem, the edit menu's Selectable controls and the widgets' own
 * components. Menu and Panel are the path prefixes for the edit menu and for an opened details
 * panel, so a renamed object in those hierarchies breaks every lookup built on them. Each test
 * ends with Quit so the next one starts from a new app.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vectrosity;
using Xunit;
using static TestData;

public class EditingTests
{
	/// <summary>
	/// Prefix for the edit menu's controls; each lookup appends a child path such as "Up" or
	/// "Scale/XInput".
	/// </summary>
	const string Menu = "EditMenuController/EditMenuObject/";
	/// <summary>
	/// Path of the details panel created under the page; "(Clone)" is the suffix Unity gives to
	/// instantiated objects.
	/// </summary>
	const string Panel = "Root/Page_001/TextDetails(Clone)/";

	static GameObject Selected => EditMenuController.currSelectedItem;
	/// <summary>
	/// If the control has no Selectable, GetComponent gives null and reading interactable throws,
	/// so a missing component fails the test instead of reading as false.
	/// </summary>
	static bool Interactable(string path) => App.Find(Menu + path).GetComponent<Selectable>().interactable;
	/// <summary>
	/// Compares by distance within 0.0001, so float drift from stepped moves or parsed text doesn't
	/// fail an exact match; the message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
	/// <summary>
	/// Widgets keep their value text in a TextMeshPro child named TextData; pass "Label" to read
	/// the caption child instead.
	/// </summary>
	static Color TextColour(GameObject w, string child = "TextData") => w.transform.Find(child).GetComponent<TextMeshPro>().color;

	[Fact]
	public void TheMenuKeyEntersEditModeAndLeavesToTheMainMenuWhenNoPopupIsOpen()
	{
		App app = OpenDashboard();
		// Spawning puts the editor into edit mode, which the next assertion relies on; the
		// collider is kept to watch selection being switched off and on.
		BoxCollider collider = Spawn(app, "Speed").GetComponent<BoxCollider>();
		Assert.True(EditMenuController.bIsEditMode);
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		// Closing the edit menu turns widget colliders off, so taps stop selecting, and hides the
		// menu object.
		Assert.False(collider.enabled);
		Assert.False(App.Find("EditMenuController").GetComponent<EditMenuController>().EditMenuObject.activeSelf);

		// With no popup open, Escape re-enters edit mode and turns the colliders back on.
		app.Run("key Escape");
		Assert.True(EditMenuController.bIsEditMode);
		Assert.True(collider.enabled);

		// The first press closes the open add menu, the next leaves the dashboard.
		app.Run("call EditMenuController EditMenuController.ToggleAddWidgetMenu");
		app.Run("key Escape");
		Assert.Null(GameObject.Find("EditMenuController/AddWidgetMenuObject"));
		Assert.True(EditMenuController.bIsEditMode);
		app.Run("key Escape");
		// Scene loading completes over later frames, so five frames pass before checking that
		// MainMenu is loaded and DashboardEditor no longer exists.
		app.Frames(5, false);
		Assert.True(SceneManager.GetSceneByName("MainMenu").isLoaded);
		Assert.False(SceneManager.GetSceneByName("DashboardEditor").IsValid());
		app.Quit();
	}

	[Fact]
	public void TapsSelectOutlineAndCycleThroughOverlappingWidgets()
	{
		App app = OpenDashboard();
		GameObject speed = Spawn(app, "Speed"), rpm = Spawn(app, "RPM");
		// Selecting one widget disables the other widgets' colliders, which is how a later tap on
		// another widget is ignored.
		app.Run("tap Root/Page_001/Speed");
		Assert.Same(speed, Selected);
		Assert.False(rpm.GetComponent<BoxCollider>().enabled);
		// The outline's line is a private field of DrawBoundsLR, read by reflection; its five
		// points trace the selected widget's bounds, starting at (-1, -0.5, 0).
		var outline = (VectorLine)typeof(DrawBoundsLR).GetField("myLine", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(App.Find(Menu + "Outline").GetComponent<DrawBoundsLR>());
		Assert.Equal(new Vector3(-1f, -0.5f, 0f), outline.drawnPoints[0]);
		Assert.Equal(5, outline.drawnPoints.Length);

		// Tapping the selected widget moves on to the next one under it, then to none, then over.
		app.Run("tap Root/Page_001/Speed");
		Assert.Same(rpm, Selected);
		app.Run("tap Root/Page_001/RPM");
		Assert.Null(Selected);
		// Deselecting clears the outline's points rather than leaving the last shape drawn.
		Assert.Empty(outline.drawnPoints);
		app.Run("tap Root/Page_001/RPM");
		Assert.Same(rpm, Selected);

		// Another widget's tap is ignored while one is selected; the background deselects.
		app.Run("tap Root/Page_001/Speed");
		Assert.Same(rpm, Selected);
		app.Run("tap Background");
		Assert.Null(Selected);
		// Deselecting from the background also turns the other widgets' colliders back on.
		Assert.True(speed.GetComponent<BoxCollider>().enabled);
		app.Quit();
	}

	[Fact]
	public void TheSelectionListHoldsRootAndTheWidgets()
	{
		App app = OpenDashboard();
		GameObject speed = Spawn(app, "Speed");
		Spawn(app, "Gear");
		app.Run("tap Root/Page_001/Gear");
		app.Run("tap Background");
		Dropdown list = App.Find(Menu + "Selection/SelectionDropdown").GetComponent<Dropdown>();
		// None and Root come first, then the page's widgets; Gear is listed before Speed even
		// though Speed was spawned first.
		Assert.Equal(new[] { "None", "Root", "Gear", "Speed" }, list.options.Select(o => o.text));

		app.Run("pick " + Menu + "Selection/SelectionDropdown Root");
		Assert.Same(DashScene.Root, Selected);
		// Root moves and scales but is never rotated, layered, deleted or copied.
		Assert.True(Interactable("Up") && Interactable("Expand") && Interactable("Scale/XInput"));
		Assert.False(Interactable("Rotate") || Interactable("Rotation/RotationInput") || Interactable("Layer/LayerInput"));
		Assert.False(Interactable("Delete") || Interactable("Duplicate") || Interactable("Details"));

		app.Run("pick " + Menu + "Selection/SelectionDropdown Speed");
		Assert.Same(speed, Selected);
		Assert.True(Interactable("Rotate") && Interactable("Rotation/RotationInput") && Interactable("Details"));
		// The dropdown index follows the selection: Speed sits after None, Root and Gear, at index
		// 3.
		Assert.Equal(3, list.value);
		app.Run("pick " + Menu + "Selection/SelectionDropdown None");
		Assert.Null(Selected);
		app.Quit();
	}

	[Fact]
	public void ArrowsAndTypedValuesMoveScaleRotateAndLayer()
	{
		App app = OpenDashboard();
		Transform speed = Spawn(app, "Speed").transform;
		app.Run("tap Root/Page_001/Speed");
		// ButtonDown and ButtonUp bracket a press; with nine frames held between them, x ends at
		// 0.1.
		app.Run("call " + Menu + "Right WidgetMover.ButtonDown");
		app.Frames(9, false);
		app.Run("call " + Menu + "Right WidgetMover.ButtonUp");
		// A single Expand press adds 0.01 to the x and y scale and leaves z at 1.
		app.Run("call " + Menu + "Expand WidgetMover.ButtonDown");
		app.Run("call " + Menu + "Expand WidgetMover.ButtonUp");
		Assert.Equal(0.1f, speed.localPosition.x, 4);
		Near(new Vector3(1.01f, 1.01f, 1f), speed.localScale);

		// Each field sets only its own part: Y sets position y, Uniform sets x and y scale but not
		// z, and the layer becomes the z position, so the result is (0.1, 2.5, 3).
		app.Run("type " + Menu + "Position/YInput 2.5");
		app.Run("type " + Menu + "Scale/Uniform 2");
		app.Run("type " + Menu + "Layer/LayerInput 3");
		Near(new Vector3(0.1f, 2.5f, 3f), speed.localPosition);
		Near(new Vector3(2f, 2f, 1f), speed.localScale);
		// The field keeps the text as typed once it has been applied.
		Assert.Equal("2.5", App.Find(Menu + "Position/YInput").GetComponent<InputField>().text);

		// Each Rotate call turns another 90 degrees; the fourth wraps to 0, as turn * 90 % 360
		// expects (360 % 360 = 0).
		for (int turn = 1; turn <= 4; turn++)
		{
			app.Run("call " + Menu + "Rotate WidgetRotator.RotateSelectedWidget");
			Assert.Equal(turn * 90 % 360, Mathf.RoundToInt(speed.localEulerAngles.z));
		}
		// An angle a little below a quarter turn still turns on to the next one.
		app.Run("type " + Menu + "Rotation/RotationInput 89.999");
		app.Run("call " + Menu + "Rotate WidgetRotator.RotateSelectedWidget");
		// After the angle is set to 89.999, Rotate lands on 180, not 179.999; three digits of
		// precision allow for float error.
		Assert.Equal(180f, speed.localEulerAngles.z, 3);
		// A typed angle is applied directly, without snapping to a quarter turn.
		app.Run("type " + Menu + "Rotation/RotationInput 45");
		Assert.Equal(45f, speed.localEulerAngles.z, 3);
		app.Quit();
	}

	[Fact]
	public void BadTypedValuesLeaveTheWidgetAsItWas()
	{
		App app = OpenDashboard();
		Transform speed = Spawn(app, "Speed").transform;
		app.Run("tap Root/Page_001/Speed");
		// Each value is out of range or not a number: a 400 degree angle, a negative or
		// non-numeric layer, zero scale, and a non-numeric or empty scale field (the escaped
		// quotes type an empty string). None may change the rotation, the position (whose z is the
		// layer) or the scale.
		app.Run("type " + Menu + "Rotation/RotationInput 400");
		app.Run("type " + Menu + "Layer/LayerInput -1");
		app.Run("type " + Menu + "Layer/LayerInput abc");
		app.Run("type " + Menu + "Scale/Uniform 0");
		app.Run("type " + Menu + "Scale/XInput abc");
		app.Run("type " + Menu + "Scale/YInput \"\"");
		Assert.Equal(0f, speed.localEulerAngles.z);
		Assert.Equal(Vector3.zero, speed.localPosition);
		Assert.Equal(Vector3.one, speed.localScale);
		// The rejected angle is replaced in the field by the current rotation, 0.
		Assert.Equal("0", App.Find(Menu + "Rotation/RotationInput").GetComponent<InputField>().text);
		app.Quit();
	}

	[Fact]
	public void CopyPastesOntoThePageShownAndDeleteRemoves()
	{
		App app = OpenDashboard();
		GameObject speed = Spawn(app, "Speed");
		app.Run("tap Root/Page_001/Speed");
		// The first Duplicate only copies: the selection clears, and adding or selecting widgets
		// is blocked while a copy is held.
		app.Run("call " + Menu + "Duplicate DuplicateWidget.DuplicateSelectedWidget");
		Assert.Null(Selected);
		Assert.False(Interactable("AddWidget"));
		Assert.False(Interactable("Selection/SelectionDropdown"));

		app.Run("call " + Menu + "Pages PageEditor.NewPage");
		// The second Duplicate pastes the held copy onto the page now shown (Page_002 after
		// NewPage), selects it and empties the CopyPaste holder, which unblocks Add.
		app.Run("call " + Menu + "Duplicate DuplicateWidget.DuplicateSelectedWidget");
		GameObject copy = Selected;
		Assert.Equal("Root/Page_002/Speed", string.Join("/", copy.transform.parent.parent.name, copy.transform.parent.name, copy.name));
		Assert.Empty(DashScene.CopyPaste.Cast<Transform>());
		Assert.True(Interactable("AddWidget"));

		app.Run("call " + Menu + "Delete DeleteWidget.DeleteSelectedWidget");
		// Destroy takes effect at the end of the frame, so one frame passes first; copy == null
		// uses Unity's overloaded equality, which is true for destroyed objects.
		app.Frames(1, false);
		Assert.True(copy == null);
		Assert.Null(Selected);
		// Only the original widget remains in the widget list.
		Assert.Equal(new[] { speed }, WidgetHelper.GetWidgets());
		app.Quit();
	}

	[Fact]
	public void TheAddMenuListsTheChosenGamesWidgetsAndAddsOneSelected()
	{
		App app = OpenDashboard();
		// The add menu is built when toggled on; Cells reads its list back as Text values in
		// display order.
		app.Run("call EditMenuController EditMenuController.ToggleAddWidgetMenu");
		const string add = "EditMenuController/AddWidgetMenuObject/";
		List<string> Cells() => App.Find(add + "myScroller/Container").GetComponentsInChildren<Text>().Select(t => t.text).ToList();
		List<WidgetInfo> all = WidgetSpawner.GetWidgetList();

		app.Run("pick " + add + "WidgetFilterDropDown LFS");
		// A game filter shows exactly the widgets whose Compatability includes that game, in
		// GetWidgetList's order; Lap is one that LFS lacks.
		Assert.Equal(all.Where(w => w.Compatability.Contains(Shared.GameType.LFS)).Select(w => w.Name), Cells());
		Assert.DoesNotContain("Lap", Cells());
		// Unknown shows every widget.
		app.Run("pick " + add + "WidgetFilterDropDown Unknown");
		Assert.Equal(all.Select(w => w.Name), Cells());

		app.Run("pick " + add + "WidgetFilterDropDown LFS");
		// Cells are named WidgetCell followed by their index, so Gear's index in the filtered list
		// names its cell.
		int gear = Cells().IndexOf("Gear");
		app.Run("call " + add + "myScroller/Container/WidgetCell" + gear + " WidgetCellView.OnSelected");
		// A selected cell's panel is tinted away from white.
		Assert.NotEqual(Color.white, App.Find(add + "myScroller/Container/WidgetCell" + gear + "/selectionPanel").GetComponent<Image>().color);
		// Spawning adds the chosen widget to Page_001, selects it and closes the add menu.
		app.Run("call " + add.TrimEnd('/') + " AddWidget.SpawnSelectedPrefab");
		Assert.Same(GameObject.Find("Root/Page_001/Gear"), Selected);
		Assert.Null(GameObject.Find(add));
		app.Quit();
	}

	[Fact]
	public void TheDetailsPanelSetsColourThroughTheTrayFontLabelAndTheReadoutsOwnValues()
	{
		App app = OpenDashboard();
		GameObject gear = Spawn(app, "Gear");
		app.Run("tap Root/Page_001/Gear");
		app.Run("call " + Menu + "Details WidgetEdit.ShowWidgetDetails");
		// The colour control is absent until the widget's own settings override the global ones.
		Assert.Null(GameObject.Find(Panel + "Colour"));

		// Own colours need the global values ignored; the chosen colour stays.
		app.Run("toggle " + Panel + "IgnoreGlobal/IgnoreToggle on");
		app.Run("call " + Panel + "Colour WidgetColour.OpenColourTray");
		// The tray's picker opens on white here.
		Assert.Equal(Color.white, App.Find("ColourTray/Picker").GetComponent<uCPf.ColorPicker>().color);
		app.Run("call ColourTray/Red PresetColourSelector.SelectColour");
		// Two frames let the tray close after a preset is chosen; the colour then reaches both the
		// value text and the label.
		app.Frames(2, false);
		Assert.Null(GameObject.Find("ColourTray"));
		Assert.Equal(Color.red, TextColour(gear));
		Assert.Equal(Color.red, TextColour(gear, "Label"));

		// The dropdown entry is named SEG7; the TextMeshPro font asset it applies is checked by
		// name.
		app.Run("pick \"" + Panel + "Font/FontDropdown\" SEG7");
		Assert.Equal("DSEG7Classic-Regular SDF", gear.transform.Find("TextData").GetComponent<TextMeshPro>().font.name);
		app.Run("toggle " + Panel + "Label/LabelToggle off");
		Assert.False(gear.transform.Find("Label").gameObject.activeSelf);
		// A font chosen while the label is hidden reaches the label too.
		app.Run("pick \"" + Panel + "Font/FontDropdown\" SEG7_B");
		Assert.Equal("DSEG7Classic-Bold SDF", gear.transform.Find("Label").GetComponent<TextMeshPro>().font.name);
		// Settings for the gear readout live in the GearUpdaterEdit section; the custom colour is
		// given as hex, applied only on SelectColour, and reads back as the same hex.
		app.Run("type " + Panel + "GearUpdaterEdit/NeutralStringInputField N");
		app.Run("call " + Panel + "GearUpdaterEdit/ShiftAlarmColour GearShiftAlarmColourWidget.OpenColourTray");
		app.Run("call ColourTray/Custom CustomColourSlector.ColourChanged 00FF80");
		app.Run("call ColourTray/Custom CustomColourSlector.SelectColour");
		GearUpdater updater = gear.GetComponentInChildren<GearUpdater>();
		Assert.Equal("N", updater.NeutralString);
		Assert.Equal("00FF80", ColorUtility.ToHtmlStringRGB(updater.ShiftAlarmColour));

		// Escape closes the details panel.
		app.Run("key Escape");
		Assert.Null(GameObject.Find(Panel + "Font"));
		app.Quit();
	}

	[Fact]
	public void PanelsThatKeepTheirValuesWriteThemBackWhenClosed()
	{
		App app = OpenDashboard();
		GameObject fuel = Spawn(app, "Fuel");
		app.Run("tap Root/Page_001/Fuel");
		app.Run("call " + Menu + "Details WidgetEdit.ShowWidgetDetails");
		// This panel holds its edits: the updater keeps its old values until MenuCloser.CloseMenu
		// writes the toggle and the colour back.
		app.Run("toggle " + Panel + "FuelUpdaterEdit/FuelAlarmToggle on");
		app.Run("call " + Panel + "FuelUpdaterEdit/FuelAlarmColour DefaultColourWidget.OpenColourTray");
		app.Run("call ColourTray/Blue PresetColourSelector.SelectColour");
		FuelUpdater updater = fuel.GetComponentInChildren<FuelUpdater>();
		Assert.False(updater.bShowAlarm);
		app.Run("call \"" + Panel + "\" MenuCloser.CloseMenu");
		Assert.True(updater.bShowAlarm);
		Assert.Equal(Color.blue, updater.AlarmColour);

		// An empty or non-numeric field keeps its setting; the panel's other settings still apply.
		var errors = new List<string>();
		Application.LogCallback onLog = (message, stack, type) => { if (type == LogType.Exception) errors.Add(message); };
		Application.logMessageReceived += onLog;
		// Selects the widget, opens its panel, runs the commands, then presses Escape so the panel
		// writes back.
		void Edit(string widget, params string[] commands)
		{
			app.Run("call \"Root/Page_001/" + widget + "\" WidgetSelector.SelectForEdit");
			app.Run("call \"Root/Page_001/" + widget + "\" WidgetDetails.ShowDetails");
			foreach (string command in commands) app.Run(command);
			app.Run("key Escape");
		}
		BoxWidget box = Spawn(app, "Box").GetComponentInChildren<BoxWidget>();
		// An empty NumSegments keeps 1, while Width 2 still applies.
		Edit("Box", "type Root/Page_001/BoxDetails(Clone)/NumSegments", "type Root/Page_001/BoxDetails(Clone)/Width 2");
		Assert.Equal((1, 2f), (box.NumSegs, box.Width));
		ImageWidget image = Spawn(app, "Image").GetComponentInChildren<ImageWidget>();
		// A TileX of abc keeps 1, while OffsetY 0.5 applies.
		Edit("Image", "type Root/Page_001/ImageDetails(Clone)/TileX abc", "type Root/Page_001/ImageDetails(Clone)/OffsetY 0.5");
		Assert.Equal((1f, 0.5f), (image.TileX, image.OffsetY));
		IntervalsUpdater intervals = Spawn(app, "Intervals").GetComponentInChildren<IntervalsUpdater>();
		// An empty NumPlaces keeps 2, while precision 3 applies.
		Edit("Intervals", "type " + Panel + "IntervalsEdit/NumPlacesInput", "pick " + Panel + "IntervalsEdit/PrecisionDropDown 3");
		Assert.Equal((2, 3), (intervals.ShowNumPlaces, intervals.PrecisionPlaces));
		LapTimeUpdater lap = Spawn(app, "Lap Time").GetComponentInChildren<LapTimeUpdater>();
		// A non-numeric previous lap keeps 15 seconds, while precision 1 applies.
		Edit("Lap Time", "type " + Panel + "LapTimeEdit/PrevLapSecInput x", "pick " + Panel + "LapTimeEdit/PrecisionDropDown 1");
		Assert.Equal((15f, 1), (lap.PreviousLapSeconds, lap.PrecisionPlaces));
		app.Run("call EditMenuController EditMenuController.ShowDashboardSettings");
		app.Run("toggle EditMenuController/DashboardSettings_MenuObject/Tabs/Car on");
		// An empty low fuel percent leaves the 0.05 setting when the settings close.
		app.Run("type EditMenuController/DashboardSettings_MenuObject/CarPanel/LowFuel/PercentInputControl");
		app.Run("call EditMenuController EditMenuController.CloseDashboardSettings");
		Assert.Equal(0.05f, DashboardSettings.LowFuelWarning);
		Application.logMessageReceived -= onLog;
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void PagesAddTurnAndDeleteWithRootWidgetsOnEveryPage()
	{
		// A new data folder gives a start with no saved state, and restarting on the same folder
		// later sees what this run saved.
		string folder = TestData.NewFolder();
		App app = OpenDashboard(false, Start(folder));
		// The page hint shows on the first start; dismissing it is remembered, which the restart
		// at the end checks.
		GameObject hint = App.Find(Menu + "Pages").GetComponent<PageEditor>().HintObj;
		Assert.True(hint.activeSelf);
		app.Run("call " + Menu + "Pages PageEditor.DismissHint");
		Assert.False(hint.activeSelf);
		Text number = App.Find(Menu + "Pages/PageNumText").GetComponent<Text>();

		app.Run("call " + Menu + "Pages PageEditor.NewPage");
		app.Run("call " + Menu + "Pages PageEditor.NewPage");
		// Two new pages make three, shown as "3"; NextPage from the last page goes to Root, shown
		// as "0".
		Assert.Equal("3", number.text);
		app.Run("call " + Menu + "Pages PageEditor.NextPage");
		Assert.Equal("0", number.text);
		// A widget spawned while Root is shown is parented to Root itself rather than to a page.
		app.Run("call WidgetSpawner WidgetSpawner.SpawnWidget Speed");
		GameObject everyPage = App.Find("Root/Speed");
		Assert.Same(DashScene.Root.transform, everyPage.transform.parent);

		// Page 3 goes only on a yes.
		app.Run("call " + Menu + "Pages PageEditor.NextPage");
		app.Run("call " + Menu + "Pages PageEditor.NextPage");
		app.Run("call " + Menu + "Pages PageEditor.NextPage");
		app.Run("call " + Menu + "Pages PageEditor.ConfirmRemovePage");
		app.Run("call " + Menu + "Pages PageEditor.DeleteNo");
		Assert.Equal(3, PageController.Pages.Count);
		app.Run("call " + Menu + "Pages PageEditor.ConfirmRemovePage");
		// The dialog stays open until it is answered.
		Assert.NotNull(GameObject.Find(Menu + "Pages/DeleteDialog"));
		app.Run("call " + Menu + "Pages PageEditor.DeleteYes");
		Assert.Equal(2, PageController.Pages.Count);

		// Outside edit mode a background tap turns the pages round, Root's widget on each.
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		var seen = new List<string>();
		for (int i = 0; i < 3; i++)
		{
			// The single active page is recorded before each tap; with two pages left, the third
			// tap wraps back to Page_001.
			seen.Add(PageController.Pages.Single(p => p.activeSelf).name);
			Assert.True(everyPage.activeInHierarchy);
			app.Run("tap Background");
		}
		Assert.Equal(new[] { "Page_001", "Page_002", "Page_001" }, seen);
		app.Quit();

		// Restarting on the same folder shows that the hint stays dismissed.
		app = OpenDashboard(false, Start(folder));
		Assert.False(App.Find(Menu + "Pages").GetComponent<PageEditor>().HintObj.activeSelf);
		app.Quit();
	}
}
