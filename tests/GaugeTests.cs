using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using TMPro;
using UnityEngine;
using Xunit;
using static TestData;

public class GaugeTests
{
	const string Page = "Root/Page_001/";

	/// <summary>A fresh run with an empty dashboard open and edit mode closed, so the widgets show data;
	/// errors and exceptions logged from here on are collected.</summary>
	static App OpenDashboard(out List<string> errors)
	{
		App app = Start();
		var logged = errors = new List<string>();
		Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Exception || type == LogType.Error) logged.Add(message); };
		return TestData.OpenDashboard(true, app);
	}

	/// <summary>The widget's edit panel, opened as the edit menu's button does for the selected widget.</summary>
	static string OpenPanel(App app, GameObject widget, string panel)
	{
		EditMenuController.currSelectedItem = widget;
		app.Run("call \"" + Page + widget.name + "\" WidgetDetails.ShowDetails");
		return "\"" + Page + panel + "(Clone)";
	}

	static string[] Labels(GameObject gauge) => gauge.transform.Find("Gauge/DynamicElementObject").GetComponentsInChildren<TextMeshPro>().Select(t => t.text).ToArray();
	static int Ticks(GameObject gauge) => gauge.transform.Find("Gauge/DynamicElementObject").childCount - Labels(gauge).Length;
	static int Lit(GameObject bar) => bar.transform.Find("RPMBars").GetComponentsInChildren<MeshRenderer>().Count(r => r.enabled);

	[Fact]
	public void RpmGaugeScaleFollowsTheCarsMaxRpmAndTheNeedleAndTelltaleTheRpm()
	{
		App app = OpenDashboard(out List<string> errors);
		Client.m_updateData.MaxRPM = 7500;
		Client.m_updateData.Rpm = 4000;
		GameObject gauge = Spawn(app, "RPM Gauge");
		app.Frames(2, false);
		// Up to the next thousand: 0..8, a major tick each and five minor ticks a step.
		Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" }, Labels(gauge));
		Assert.Equal(9 + 8 * 5, Ticks(gauge));
		// 4000 of 8000 is half of the 270 degrees, clockwise from the start at 135.
		NeedleBase needle = gauge.GetComponentInChildren<DynamicRPMReader>();
		Assert.Equal(-135f, needle.GetNeedlePos(), 1);
		Assert.Contains("Needle rot=225", app.Run("show \"" + Page + "RPM Gauge\""));

		// The telltale holds the highest reading.
		Client.m_updateData.Rpm = 2000;
		app.Frames(30, false);
		Assert.Equal(-67.5f, needle.GetNeedlePos(), 1);
		Assert.Equal(225f, gauge.transform.Find("Gauge/NeedleHolder/Telltale").localEulerAngles.z, 1);

		// A car with a higher max RPM rebuilds the dial.
		Client.m_updateData.MaxRPM = 12500;
		app.Frames(2, false);
		Assert.Equal("13", Labels(gauge).Last());
		Assert.Equal(14 + 13 * 5, Ticks(gauge));
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void SolidBarsScaleWithTheValueAndTheRpmBarTurnsToTheShiftColour()
	{
		App app = OpenDashboard(out List<string> errors);
		ref Shared.UpdateData d = ref Client.m_updateData;
		d.MaxRPM = 8000;
		d.Rpm = 4000;
		d.Fuel = 15f;
		d.FuelCapacity = 60f;
		Transform rpm = Spawn(app, "RPM Bar Solid").transform.Find("Bar"), fuel = Spawn(app, "Fuel Bar").transform.Find("Bar");
		Renderer rpmColour = rpm.Find("BarObject").GetComponent<Renderer>();
		app.Frames(1, false);
		Assert.Equal((0.5f, 0.25f), (rpm.localScale.x, fuel.localScale.x));
		Assert.Equal(Color.white, rpmColour.material.color);

		// Past the shift point (0.954 of max) the bar takes the shift colour.
		d.Rpm = 7700;
		app.Frames(1, false);
		Assert.Equal(0.9625f, rpm.localScale.x, 4);
		Assert.Equal(Color.red, rpmColour.material.color);

		// The non-linear curve holds the bar back low down: half the RPM shows a quarter.
		rpm.GetComponent<RPMBarSolidUpdater>().bNonLinear = true;
		d.Rpm = 4000;
		app.Frames(1, false);
		Assert.Equal(0.25f, rpm.localScale.x, 4);

		// With the gradient on, past the shift point and back the bar's GradientTexture asset is kept,
		// and with no RPM the bar still gets a texture of at least one colour.
		RPMBarSolidUpdater bar = rpm.GetComponent<RPMBarSolidUpdater>();
		Texture2D asset = bar.GradientTexture = new Texture2D(1, 2);
		bar.bUseGradient = true;
		foreach (int r in new[] { 4000, 8000, 4000, 0 })
		{
			d.Rpm = r;
			app.Frames(1, false);
		}
		Assert.True(asset);
		Assert.Equal(1, rpmColour.material.mainTexture.height);
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void SegmentedBarsLightTheSegmentsForTheRpm()
	{
		App app = OpenDashboard(out List<string> errors);
		Client.m_updateData.MaxRPM = 7600;
		Client.m_updateData.Rpm = 4000;
		GameObject bar = Spawn(app, "RPM Bar");
		app.Frames(2, false);
		// With the ticks shown the scale is rounded up to 8000: half of the Standard preset's 40.
		Assert.Equal(20, Lit(bar));
		Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" }, bar.transform.Find("Ticks").GetComponentsInChildren<TextMeshPro>().Select(t => t.text));

		// Without ticks the raw max is the scale (4000 / 7600 of 40), and the hidden ticks are not rebuilt.
		RPMBarUpdater updater = bar.GetComponentInChildren<RPMBarUpdater>();
		updater.bDisplayRPMTickPoints = false;
		updater.OptionsUpdated();
		app.Frames(3, false);
		Assert.Equal(21, Lit(bar));

		// The tick-scaled bar: 4500 lies halfway between the 4000 and 5000 ticks at segments 23 and 37.
		Client.m_updateData.MaxRPM = 8000;
		Client.m_updateData.Rpm = 4500;
		GameObject nl = Spawn(app, "RPM Bar NL");
		app.Frames(1, false);
		Assert.Equal(30, nl.GetComponentsInChildren<MeshRenderer>().Count(r => r.enabled));
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void RpmGaugePanelAppliesAFixedMaxRpmRedlineAndHundredsLabels()
	{
		App app = OpenDashboard(out List<string> errors);
		Client.m_updateData.MaxRPM = 7500;
		GameObject gauge = Spawn(app, "RPM Gauge");
		string panel = OpenPanel(app, gauge, "RPMGaugeEdit");
		string shown = app.Run("show " + panel + "\"");
		Assert.Contains("MaxRPMSetInput InputField.text=\"8000\"", shown);
		Assert.Contains("PercentInputControl InputField.text=\"90.00%\"", shown);

		app.Run("toggle " + panel + "/SetRPMToggle\" on");
		app.Run("type " + panel + "/MaxRPMSetInput\" 12000");
		app.Run("type " + panel + "/RedlinePctInput/PercentInputControl\" 80.00%");
		app.Run("toggle " + panel + "/By100Toggle\" on");
		// An emptied minimum keeps its value.
		app.Run("type " + panel + "/MinRPMSetInput\"");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");
		app.Frames(1, false);
		RPMGauge g = gauge.GetComponentInChildren<RPMGauge>();
		Assert.Equal((false, 12000, 0.8f, true, 0), (g.bDynamicMaxRPM, g.FixedMaxRPM, g.RedlinePercent, g.bDivByHundred, g.MinimumRPM));
		Assert.Equal("120", Labels(gauge).Last());
		Assert.Equal("RPM x 100", gauge.transform.Find("Gauge/Label").GetComponent<TextMeshPro>().text);
		// From 80 % of the dial: the 10000, 11000 and 12000 ticks are red.
		string dial = app.Run("show \"" + Page + "RPM Gauge/Gauge/DynamicElementObject\"");
		Assert.Equal(3, Regex.Matches(dial, @"Tick\(Clone\) scale=\(0\.2.*#FF0000FF").Count);
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void TyreWearPanelReadsBackTheRangeItShowsAsAPercentage()
	{
		App app = OpenDashboard(out List<string> errors);
		GameObject wear = Spawn(app, "Tyre Wear Bars");
		string panel = OpenPanel(app, wear, "TyreWearEdit");
		Assert.Contains("CustomRange InputField.text=\"10.00%\"", app.Run("show " + panel + "\""));
		app.Run("toggle " + panel + "/CustomRangeToggle\" on");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");
		TyreWearUpdater updater = wear.GetComponentInChildren<TyreWearUpdater>();
		Assert.Equal(0.9f, updater.CustomScaleFloor, 4);

		panel = OpenPanel(app, wear, "TyreWearEdit");
		app.Run("type " + panel + "/CustomRange\" 25.00%");
		app.Run("toggle " + panel + "/WearAlertToggle\" on");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");
		Client.m_updateData.TyreWear_FL = 0.95f;
		Client.m_updateData.TyreWear_RR = 0.8f;
		app.Frames(1, false);
		// The bars cover wear from 75 % to 100 %; a bar under half is red.
		Assert.Equal(0.8f, updater.FLWearBar.transform.localScale.y, 4);
		Assert.Equal(0.2f, updater.RRWearBar.transform.localScale.y, 4);
		Assert.Equal((Color.green, Color.red), (updater.FLWearBar.GetComponent<Renderer>().material.color, updater.RRWearBar.GetComponent<Renderer>().material.color));
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void GaugePanelsKeepAFieldLeftEmptyOrAZeroStepAndApplyTheRest()
	{
		App app = OpenDashboard(out List<string> errors);
		GameObject speed = Spawn(app, "Speed Gauge"), boost = Spawn(app, "Boost Gauge"), water = Spawn(app, "Water Gauge"), solid = Spawn(app, "RPM Bar Solid");
		string panel = OpenPanel(app, speed, "SpeedGaugeEdit");
		app.Run("type " + panel + "/MaxSpeedInput\" 200");
		app.Run("type " + panel + "/StepSizeInput\"");
		app.Run("type " + panel + "/StartDegreesInput\"");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");
		panel = OpenPanel(app, speed, "SpeedGaugeEdit");
		app.Run("type " + panel + "/StepSizeInput\" 0");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");

		panel = OpenPanel(app, boost, "BoostGaugeEdit");
		app.Run("toggle " + panel + "/SetBoostToggle\" on");
		app.Run("type " + panel + "/FixedMaxBoostInput\"");
		app.Run("type " + panel + "/MinBoostInput\"");
		app.Run("type " + panel + "/StepSizeInput\" 1");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");

		panel = OpenPanel(app, water, "WaterGaugeEdit");
		app.Run("type " + panel + "/MaxInput\" 140");
		app.Run("type " + panel + "/MinInput\"");
		app.Run("type " + panel + "/StepSizeInput\" 0");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");

		panel = OpenPanel(app, solid, "RPMBarSolidEdit");
		app.Run("pick " + panel + "/GradientDropdown\" 2");
		app.Run("type " + panel + "/BarHeight\"");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");
		app.Frames(1, false);

		Assert.Equal((20, "200"), (speed.GetComponentInChildren<SpeedGauge>().StepSize, Labels(speed).Last()));
		BoostGauge b = boost.GetComponentInChildren<BoostGauge>();
		Assert.Equal((false, 2f, 0f, 1f), (b.bDynamicMaxBoost, b.FixedMaxBoost, b.MinBoost, b.StepSize));
		Assert.Equal(new[] { "40", "60", "80", "100", "120", "140" }, Labels(water));
		RPMBarSolidUpdater bar = solid.GetComponentInChildren<RPMBarSolidUpdater>();
		Assert.Equal((1f, bar.RPMGradients[2]), (bar.BarHeight, bar.RPMGrad));
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void TemperatureGaugePanelLabelsTheWholeRangeAndTheLookAppliesWithoutALabelScript()
	{
		App app = OpenDashboard(out List<string> errors);
		GameObject widget = Spawn(app, "Water Gauge");
		// A step wider than the range (40 to 120) gives one step, from the minimum to the maximum.
		string panel = OpenPanel(app, widget, "WaterGaugeEdit");
		app.Run("type " + panel + "/StepSizeInput\" 100");
		app.Run("call " + panel + "\" MenuCloser.CloseMenu");
		app.Frames(1, false);
		Assert.Equal(new[] { "40", "120" }, Labels(widget));

		// A label without its text script still leaves the needle colours to apply.
		WaterGauge gauge = widget.GetComponentInChildren<WaterGauge>();
		GameObject.DestroyImmediate(gauge.LabelObj.GetComponent<UpdateTextData>());
		gauge.NeedlePointerColour = Color.green;
		gauge.SetOptions();
		Assert.Equal(Color.green, gauge.Needle.GetComponent<Renderer>().materials[1].color);
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void GaugeSettingsSurviveSavingAndLoading()
	{
		App app = OpenDashboard(out List<string> errors);
		GameObject widget = Spawn(app, "RPM Gauge");
		RPMGauge gauge = widget.GetComponentInChildren<RPMGauge>();
		(gauge.bDynamicMaxRPM, gauge.FixedMaxRPM, gauge.MinimumRPM, gauge.bDivByHundred, gauge.RedlinePercent, gauge.StartAngle) = (false, 11000, 2000, true, 0.85f, 120f);
		gauge.NeedlePointerColour = Color.green;
		widget.transform.localPosition = new Vector3(-3f, 1f, 0f);
		string file = Path.Combine(Application.persistentDataPath, "gauge.lyt");
		WidgetPersistence.writer = ES2Writer.Create(file);
		widget.GetComponent<WidgetPersistence>().Save(0);
		WidgetPersistence.writer.Save();

		// As a layout loads: spawned and read in one frame, before the widget starts.
		GameObject.Destroy(widget);
		app.Frames(1, false);
		GameObject loaded = WidgetSpawner.SpawnWidget("RPM Gauge");
		WidgetPersistence.reader = ES2Reader.Create(file);
		SaveLoadLayout.GlobalFileVersion = 6;
		loaded.GetComponent<WidgetPersistence>().Load(0);
		app.Frames(1, false);
		RPMGauge back = loaded.GetComponentInChildren<RPMGauge>();
		Assert.Equal((false, 11000, 2000, true, 0.85f, 120f), (back.bDynamicMaxRPM, back.FixedMaxRPM, back.MinimumRPM, back.bDivByHundred, back.RedlinePercent, back.StartAngle));
		Assert.Equal(new Vector3(-3f, 1f, 0f), loaded.transform.localPosition);
		Assert.Equal(new[] { "20", "30", "40", "50", "60", "70", "80", "90", "100", "110" }, Labels(loaded));
		Assert.Equal(Color.green, back.Needle.GetComponent<Renderer>().materials[1].color);
		Assert.Empty(errors);
		app.Quit();
	}

	[Fact]
	public void ADashboardWithAGaugeAFuelBarAndASegmentedBarShowsTheValues()
	{
		App app = OpenDashboard(out List<string> errors);
		app.Run("call EditMenuController EditMenuController.ShowEditMenu");
		foreach (string w in new[] { "RPM Gauge", "Fuel Bar", "RPM Bar" }) app.Run("call WidgetSpawner WidgetSpawner.SpawnWidget \"" + w + "\"");
		app.Run("call EditMenuController EditMenuController.CloseEditMenu");
		ref Shared.UpdateData d = ref Client.m_updateData;
		(d.MaxRPM, d.Rpm, d.Fuel, d.FuelCapacity) = (7600, 6000, 45f, 60f);
		app.Run("wait 1");
		Assert.Contains("Needle rot=157.5", app.Run("show \"" + Page + "RPM Gauge\""));     // 6000 of 8000: 202.5 of the 270 degrees, clockwise
		Assert.Contains("Bar scale=(0.75, 1, 1)", app.Run("show \"" + Page + "Fuel Bar\""));
		string segments = app.Run("show \"" + Page + "RPM Bar/RPMBars\"");
		Assert.Equal(40, Regex.Matches(segments, @"Segment\(Clone\)").Count);
		Assert.Equal(10, Regex.Matches(segments, @"Segment\(Clone\).*\[MeshRenderer off\]").Count);
		Assert.Empty(errors);
		app.Quit();
	}
}
