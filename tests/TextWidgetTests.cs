/*
 * Drives dashboard widgets inside a running app. Each test opens a dashboard, spawns widgets by
 * their list name and writes telemetry straight into the static Client.m_updateData. It then steps
 * frames and reads the TextMeshPro text and colour of the widget's children. Telemetry and the
 * Global unit settings are static and shared, so these tests depend on running one at a time, as
 * the assembly's collection behaviour sets. A test that changes them leaves them for the next
 * unless it puts them back. The last two tests call the formatting and conversion helpers
 * directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using TMPro;
using UnityEngine;
using Xunit;
using static TestData;

public class TextWidgetTests
{
	/// <summary>
	/// Finds the named child under the widget root, "TextData" by default; the tyre widget has one
	/// child per corner, such as "TextData_RL", and the intervals widget a separate "Positions"
	/// child.
	/// </summary>
	static string Text(GameObject widget, string child = "TextData") => widget.transform.Find(child).GetComponent<TextMeshPro>().text;
	static Color Colour(GameObject widget) => widget.transform.Find("TextData").GetComponent<TextMeshPro>().color;

	[Fact]
	public void RpmReadoutShowsTheNumberAndAPlaceholderInEditMode()
	{
		App app = OpenDashboard(true);
		Client.m_updateData.Rpm = 7215;
		Spawn(app, "RPM");
		// The show command reports component fields as text, so the value is checked by substring.
		Assert.Contains("TextData TextMeshPro.text=\"7215\"", app.Run("show Root/Page_001/RPM"));

		app.Run("call EditMenuController EditMenuController.ShowEditMenu");
		Assert.Contains("TextData TextMeshPro.text=\"9999\"", app.Run("show Root/Page_001/RPM"));
		app.Quit();
	}

	[Fact]
	public void ReadoutsFollowTheChosenUnits()
	{
		App app = OpenDashboard(true);
		GameObject speed = Spawn(app, "Speed"), water = Spawn(app, "Water Temp"), tyres = Spawn(app, "Tyre Pressures"), fuel = Spawn(app, "Fuel");
		Client.m_updateData.MetersPerSecond = 27.78f;
		Client.m_updateData.WaterTemp = 90f;
		Client.m_updateData.TyrePressure_RL = 200f;
		Client.m_updateData.Fuel = 60f;
		// Widgets pick up new data or units only when frames run, so every change is followed by a
		// frame before reading.
		app.Frames(1, false);
		// The defaults are metric: 27.78 m/s is 100 km/h, and temperature, pressure and fuel show
		// as given.
		Assert.Equal(new[] { "100", "90", "200", "60" }, new[] { Text(speed), Text(water), Text(tyres, "TextData_RL"), Text(fuel) });

		Global.SpeedUnits = Global.SpeedUnitE.MPH;
		Global.TempUnits = Global.TempUnitE.Fahrenheit;
		Global.PressureUnits = Global.PressureUnitE.psi;
		Global.FuelUnits = Global.FuelUnitE.Gallon_US;
		app.Frames(1, false);
		// Worked through: 100 km/h is about 62.1 mph, 90 °C is 194 °F, 200 kPa is about 29.0 psi
		// and 60 read as litres is about 15.9 US gallons, each rounded to a whole number.
		Assert.Equal(new[] { "62", "194", "29", "16" }, new[] { Text(speed), Text(water), Text(tyres, "TextData_RL"), Text(fuel) });

		// Under 10 units the fuel shows a decimal.
		Global.FuelUnits = Global.FuelUnitE.kg;
		Client.m_updateData.Fuel = 9f;
		app.Frames(1, false);
		Assert.Equal("6.8", Text(fuel));
		app.Quit();
	}

	[Fact]
	public void GearShowsReverseNeutralAndTheShiftAlarm()
	{
		App app = OpenDashboard(true);
		GameObject gear = Spawn(app, "Gear");
		// The alarm is set on the GearUpdater component in the widget's children, not on the
		// spawned root.
		gear.GetComponentInChildren<GearUpdater>().bShiftAlarm = true;
		Client.m_updateData.MaxRPM = 8000;
		Client.m_updateData.Gear = 4;
		Client.m_updateData.Rpm = 7700; // 0.9625 of max, past the 0.954 shift point
		app.Frames(1, false);
		Assert.Equal("4", Text(gear));
		Assert.Equal(Color.red, Colour(gear));

		Client.m_updateData.Rpm = 7600; // 0.95
		Client.m_updateData.Gear = -1;
		app.Frames(1, false);
		Assert.Equal("R", Text(gear));
		// At 0.95 of max the alarm clears and the colour goes back to white, while gear -1 reads
		// R.
		Assert.Equal(Color.white, Colour(gear));

		Client.m_updateData.Gear = 0;
		app.Frames(1, false);
		// Gear 0 is neutral, shown with the default neutral string; the save test changes it to
		// "N".
		Assert.Equal("-", Text(gear));
		app.Quit();
	}

	[Fact]
	public void LapTimesAreFormattedAndTheLastLapIsHeldAfterTheLine()
	{
		App app = OpenDashboard(true);
		GameObject lap = Spawn(app, "Lap Time"), best = Spawn(app, "Best Lap");
		Client.m_updateData.LapTimeCurrentF = 83.5625f; // a half millisecond rounds up
		app.Frames(1, false);
		// 83.5625 s is 1 minute 23.5625 s; at three places the trailing half millisecond rounds up
		// to .563.
		Assert.Equal("1:23.563", Text(lap));
		Assert.Equal("-:--.---", Text(best));

		// A new lap: for its first 15 seconds the previous lap is shown. 92.1f is a hair under
		// 92.1 s: the time is taken to the nearest millisecond.
		Client.m_updateData.CompletedLaps = 1;
		Client.m_updateData.lapTimePrevious = 92.1f;
		Client.m_updateData.LapTimeCurrentF = 3f;
		Client.m_updateData.lapTimeBest = 92.1f;
		// PrecisionPlaces is set on the lap updater only, so the best lap keeps three places.
		lap.GetComponentInChildren<LapTimeUpdater>().PrecisionPlaces = 1;
		app.Frames(1, false);
		// The lap is 3 s old, inside the 15 s hold, so the previous 92.1 s shows as 1:32.1.
		Assert.Equal("1:32.1", Text(lap));
		Assert.Equal("1:32.100", Text(best));
		app.Quit();
	}

	[Fact]
	public void DeltaIsSignedAndColouredForLossAndGain()
	{
		App app = OpenDashboard(true);
		GameObject delta = Spawn(app, "Delta");
		Client.m_updateData.Delta = 0.5f;
		app.Frames(60, false);
		// A positive delta is time lost: it gets a plus sign, two decimals and red.
		Assert.Equal("+0.50", Text(delta));
		Assert.Equal(Color.red, Colour(delta));

		Client.m_updateData.Delta = -150f; // capped at -99.99
		app.Frames(90, false);
		Assert.Equal("-99.99", Text(delta));
		Assert.Equal(Color.green, Colour(delta));

		// A new lap starts again from zero, in the default colour.
		Client.m_updateData.CompletedLaps = 1;
		app.Frames(1, false);
		// CompletedLaps going from 0 to 1 marks the new lap that resets the readout.
		Assert.Equal("0.00", Text(delta));
		Assert.Equal(Color.white, Colour(delta));
		app.Quit();
	}

	[Fact]
	public void IntervalsShowTheCarsAroundThePlayerAndShiftTheWindowAtTheEnds()
	{
		App app = OpenDashboard(true);
		GameObject intervals = Spawn(app, "Intervals");
		// The ref local writes straight into the static field, so the widget sees each change
		// below without assigning back.
		ref Shared.UpdateData d = ref Client.m_updateData;
		d.SessionType = 2;
		d.NumberOfCars = 5;
		d.Position = 3;
		d.CompletedLaps = 3;
		// The arrays are indexed by position, so index 2 is the player at P3 with a delta of 0.
		d.Driver_Deltas = new[] { 2.5f, 0.8f, 0f, 1.2f, 61.5f };
		d.Driver_DistanceIntoLap = new[] { 0.7f, 0.65f, 0.6f, 0.55f, 0.5f };
		d.Driver_CompletedLaps = new[] { 3, 3, 3, 3, 3 };
		app.Frames(1, false);
		// The window holds four cars around the player and leaves out the player's own row;
		// positions are padded to two digits.
		Assert.Equal("01\n02\n04\n05\n", Text(intervals, "Positions"));
		// Cars ahead get their delta negated and red, cars behind a plus and green; 61.5 s passes
		// a minute and shows as 1:01.50.
		Assert.Equal("<color=#ff0000ff>-2.50</color>\n<color=#ff0000ff>-0.80</color>\n<color=#00ff00ff>+1.20</color>\n<color=#00ff00ff>+1:01.50</color>\n", Text(intervals));

		// Last place: all four shown cars are ahead; one lapped car behind the leader shows laps.
		d.Position = 5;
		d.Driver_CompletedLaps = new[] { 4, 3, 3, 3, 3 };
		app.Frames(1, false);
		// At P5 there is no car behind, so the window slides up to show P1 to P4.
		Assert.Equal("01\n02\n03\n04\n", Text(intervals, "Positions"));
		// The leader has 4 laps to the player's 3, so a lap count replaces the time: -1L.
		Assert.StartsWith("<color=#ff0000ff>-1L</color>\n", Text(intervals));
		app.Quit();
	}

	[Fact]
	public void WidgetListNamesEveryWidgetPrefabAndEachSpawnsCleanly()
	{
		App app = OpenDashboard(true);
		var errors = new List<string>();
		// Errors and exceptions logged by any spawn or by closing the menu are collected; the
		// handler is removed before asserting.
		Application.LogCallback onLog = (message, stack, type) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(message); };
		Application.logMessageReceived += onLog;
		List<string> listed = WidgetSpawner.GetWidgetList().Select(w => w.Name).ToList();
		List<string> prefabs = Resources.LoadAll<GameObject>("Widgets/").Select(p => p.name).ToList();
		// The spawn list and the prefabs under Resources "Widgets/" must match as sets, so a
		// prefab without a list entry, or the reverse, fails here.
		Assert.Equal(prefabs.OrderBy(n => n), listed.OrderBy(n => n));
		Assert.All(WidgetSpawner.GetWidgetList(), w => Assert.NotEmpty(w.Compatability));

		app.Run("call EditMenuController EditMenuController.ShowEditMenu");
		foreach (string name in listed) Assert.Equal("Widget", Spawn(app, name).tag);
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		// Two frames after closing let the widgets update, so errors logged then still reach the
		// handler.
		app.Frames(2, false);
		Application.logMessageReceived -= onLog;
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void TextWidgetSettingsSurviveSavingAndLoading()
	{
		App app = OpenDashboard(true);
		GearUpdater gear = Spawn(app, "Gear").GetComponentInChildren<GearUpdater>();
		gear.NeutralString = "N";
		gear.bShiftAlarm = true;
		gear.IgnoreGlobalValues = true;
		gear.ChangeColour(Color.green, true);
		gear.transform.parent.localPosition = new Vector3(1.5f, -2f, 0f);
		string file = Path.Combine(Application.persistentDataPath, "gear.lyt");
		WidgetPersistence.writer = ES2Writer.Create(file);
		// Save(0) writes through the static writer, so the writer is set first, and writer.Save
		// afterwards puts the data in the file.
		gear.GetComponentInParent<WidgetPersistence>().Save(0);
		WidgetPersistence.writer.Save();

		// As a layout loads: spawned and read in one frame, before the widget starts.
		GameObject.Destroy(gear.transform.parent.gameObject);
		// Destroy is deferred to the end of the frame, so a frame runs before the new widget is
		// spawned.
		app.Frames(1, false);
		GameObject loaded = WidgetSpawner.SpawnWidget("Gear");
		WidgetPersistence.reader = ES2Reader.Create(file);
		SaveLoadLayout.GlobalFileVersion = 6;
		// Load reads through the static reader and GlobalFileVersion, so both are set first, and
		// it runs before the frame in which the widget starts.
		loaded.GetComponent<WidgetPersistence>().Load(0);
		app.Frames(1, false);
		GearUpdater back = loaded.GetComponentInChildren<GearUpdater>();
		// The settings are checked on the new updater, the position on the root.
		Assert.Equal(("N", true, true), (back.NeutralString, back.bShiftAlarm, back.IgnoreGlobalValues));
		Assert.Equal(new Vector3(1.5f, -2f, 0f), loaded.transform.localPosition);
		Assert.Equal("N", Text(loaded));
		Assert.Equal(Color.green, Colour(loaded));
		app.Quit();
	}

	[Fact]
	public void FormattingRules()
	{
		// A zero time shows the dash mask at the given precision.
		Assert.Equal("-:--.--", Formatting.SecondsToTimeString(0f, 2));
		// 725.5 s is 12 min 5.5 s, yet only the last minute digit shows, giving 2:05.500.
		Assert.Equal("2:05.500", Formatting.SecondsToTimeString(725.5f)); // one minute digit only
		Assert.Equal("0.8", Formatting.FormatDeltaTime(0.8934f, 1));     // truncated, not rounded
		Assert.Equal("37.89", Formatting.FormatDeltaTime(37.8934f, 2));
		Assert.Equal("1:05.25", Formatting.FormatDeltaTime(65.25f, 2));
		// A negative input shows zero instead of a sign.
		Assert.Equal("0.000", Formatting.FormatDeltaTime(-1f));
		// 3725 s is 1 h 2 min 5 s; below an hour the hours part is left off.
		Assert.Equal("1:02:05", Formatting.GetStringForTime(3725f));
		Assert.Equal("2:05", Formatting.GetStringForTime(125f));
		Assert.Equal("-:--:--", Formatting.GetStringForTime(float.PositiveInfinity));
		Assert.Equal("0", Formatting.GetFormatStringForPrecision(7));
	}

	[Fact]
	public void ConversionRules()
	{
		// The conversions read the static Global units, so each unit is set before its call.
		Global.TempUnits = Global.TempUnitE.Kelvin;
		Assert.Equal(373.15f, Shared.Conversions.DegreesToTempUnits(100f), 3);
		Global.PressureUnits = Global.PressureUnitE.bar;
		Assert.Equal(2.5f, Shared.Conversions.KPAToPressureUnits(250f), 4);
		Global.SpeedUnits = Global.SpeedUnitE.MPS;
		Assert.Equal(12.5, Shared.Conversions.MpsToSpeedUnits(12.5f), 4);
		// 100 rad/s × 60 / 2π is 954.9, rounded to 955.
		Assert.Equal(955, Shared.Conversions.RadiansToRpm(100f));
		Assert.Equal(5000, Shared.Conversions.RoundUpToNearestThousand(4200));
		Assert.Equal(4000, Shared.Conversions.RoundUpToNearestThousand(4000));
		Assert.Equal(-300, Shared.Conversions.RoundUpToNearestThousand(-300));
		Assert.Equal(100f, Shared.Conversions.FahrenheitToDegrees(212f), 3);
		// The units go back to Celsius, kPa and km/h, because Global is shared with the other
		// tests.
		Global.TempUnits = Global.TempUnitE.Celsius;
		Global.PressureUnits = Global.PressureUnitE.kPa;
		Global.SpeedUnits = Global.SpeedUnitE.KPH;
	}
}
