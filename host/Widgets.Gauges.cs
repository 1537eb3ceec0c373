// The widgets that draw a value: dial gauges (needle, telltale, and the ticks and labels
// PlaceGaugeElements builds under them), solid bars, the segmented RPM bars (segments built along
// the builder's curves, lit by RPM, with their ticks and guide line), and each one's edit panel.
using System;
using System.Collections.Generic;
using System.Reflection;
using DigitalRuby.FastLineRenderer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Widgets
	{
		static Transform s_Tick, s_Segment, s_GuideBox;
		static GameObject s_TickLabel, s_RPMTick;

		static GameObject Mesh(string name, Transform parent, Color? colour = null)
		{
			GameObject go = Build.Object(name, parent);
			go.AddComponent<MeshFilter>();
			MeshRenderer r = go.AddComponent<MeshRenderer>();
			if (colour.HasValue) r.sharedMaterial = new Material((Shader)null) { color = colour.Value };
			return go;
		}

		static TextMeshPro Tmp(string name, Transform parent, float y = 0, string text = "")
		{
			GameObject go = Build.Object(name, parent);
			go.transform.localPosition = new Vector3(0, y, 0);
			TextMeshPro tmp = go.AddComponent<TextMeshPro>();
			tmp.font = Resources.Load("arial SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
			tmp.text = text;
			return tmp;
		}

		/// <summary>A piecewise-linear curve through (time, value) pairs; one pair is a constant.</summary>
		static AnimationCurve Curve(params float[] tv)
		{
			var keys = new Keyframe[tv.Length / 2];
			for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(tv[2 * i], tv[2 * i + 1]);
			for (int i = 0; i + 1 < keys.Length; i++)
				keys[i].outTangent = keys[i + 1].inTangent = (keys[i + 1].value - keys[i].value) / (keys[i + 1].time - keys[i].time);
			return new AnimationCurve(keys);
		}

		static Gradient Gradient(params Color[] colours)
		{
			var keys = new GradientColorKey[colours.Length];
			for (int i = 0; i < keys.Length; i++) keys[i] = new GradientColorKey(colours[i], (float)i / (keys.Length - 1));
			return new Gradient { colorKeys = keys };
		}

		/// <summary>A child holding T whose GameObject fields are drawn parts (a renderer each).</summary>
		static T Parts<T>(GameObject widget, string name) where T : MonoBehaviour
		{
			T c = Build.Add<T>(name, widget.transform);
			foreach (Transform part in c.transform) part.gameObject.AddComponent<MeshRenderer>();
			return c;
		}

		/// <summary>A solid bar B with its persistence P; its own colour starts white.</summary>
		static B Bar<B, P>(GameObject widget) where B : SolidBarBase where P : ElementPersistence
		{
			B bar = Parts<B>(widget, "Bar");
			bar.gameObject.AddComponent<P>();
			bar.CustomColour = Color.white;
			return bar;
		}

		// ---- edit panels ----

		/// <summary>An edit panel named after its script T, with the colour swatches (their button opens
		/// the colour tray) and percentage inputs its fields name besides the engine controls.</summary>
		static Transform Panel<T>(Action<T> build = null) where T : Component
		{
			return Panel<T>(typeof(T).Name, p =>
			{
				for (Type t = typeof(T); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					{
						if (f.FieldType == typeof(DefaultColourWidget))
						{
							DefaultColourWidget swatch = Swatch<DefaultColourWidget>(f.Name, p.transform);
							swatch.gameObject.AddComponent<Button>().onClick.AddListener(swatch.OpenColourTray);
							f.SetValue(p, swatch);
						}
						else if (f.FieldType == typeof(PercentageInput)) f.SetValue(p, Build.Add<PercentageInput>(f.Name, p.transform));
					}
				build?.Invoke(p);
			});
		}

		/// <summary>Toggles of which one is on at a time.</summary>
		static void Radio(params Toggle[] toggles)
		{
			ToggleGroup group = Build.Object(toggles[0].name + "Group", toggles[0].transform.parent).AddComponent<ToggleGroup>();
			foreach (Toggle t in toggles) t.group = group;
		}

		/// <summary>A gauge panel: the per-widget font and "ignore global" switch (which shows the text
		/// colour only while the global style is ignored) are the shared IgnoreGlobal and WidgetFont
		/// parts, as BaseGaugeEdit leaves those two controls to them.</summary>
		static Transform GaugePanel<T>(Action<T> build = null) where T : BaseGaugeEdit
		{
			return Panel<T>(p =>
			{
				p.StartDegreesInput.onEndEdit.AddListener(p.OnStartDegreesEndEdit);
				p.RangeDegreesInput.onEndEdit.AddListener(p.OnRangeDegreesEndEdit);
				IgnoreGlobal ignore = p.IgnoreGlobalToggle.gameObject.AddComponent<IgnoreGlobal>();
				ignore.IgnoreToggle = p.IgnoreGlobalToggle;
				ignore.FontDropdown = p.FontDropdown;
				ignore.WidgetColourPrefab = p.TextColour.transform;
				p.IgnoreGlobalToggle.onValueChanged.AddListener(ignore.ChangeValue);
				WidgetFont font = p.FontDropdown.gameObject.AddComponent<WidgetFont>();
				font.FontDropdown = p.FontDropdown;
				p.FontDropdown.onValueChanged.AddListener(font.ChangeFont);
				build?.Invoke(p);
			});
		}

		// ---- dial gauges ----

		/// <summary>A dial: the "Gauge" child holds the gauge G and its persistence P, the face, bezel,
		/// label, the tick spawner with the holder of its spawned elements, and the needle N (clockwise
		/// about z, under the holder the gauge turns to its start angle).</summary>
		static G Gauge<G, P, N>(GameObject w, string label) where G : BaseGauge where P : ElementPersistence where N : NeedleBase
		{
			GameObject g = Build.Object("Gauge", w.transform);
			G gauge = g.AddComponent<G>();
			g.AddComponent<P>();
			gauge.GaugeFace = Mesh("GaugeFace", g.transform, Color.black);
			gauge.BezelObj = Build.Object("Bezel", g.transform);
			gauge.LabelObj = Tmp("Label", g.transform, -0.8f, label).gameObject;
			gauge.LabelObj.AddComponent<UpdateTextData>();

			PlaceGaugeElements spawner = Build.Object("ElementSpawner", g.transform).AddComponent<PlaceGaugeElements>();
			spawner.WidgetParent = w.transform;
			spawner.DynamicElementsParent = Build.Object("DynamicElementObject", g.transform).transform;
			spawner.MeterPrefab = s_Tick;
			spawner.TextMeshPrefab = s_TickLabel;
			spawner.Radius = 2.1f;
			spawner.MinorRadius = 2.15f;
			spawner.TextRadius = 1.75f;
			spawner.TextScale = 0.3f;
			spawner.NumMinorSteps = 5;
			gauge.ElementSpawner = spawner.gameObject;

			gauge.NeedleHolderObject = Build.Object("NeedleHolder", g.transform);
			gauge.Needle = Mesh("Needle", gauge.NeedleHolderObject.transform);
			gauge.Needle.GetComponent<Renderer>().sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
			N needle = gauge.Needle.AddComponent<N>();
			needle.RotationAxis = NeedleBase.Axis.z;
			needle.bPositiveRotation = false;
			gauge.NeedleCap = Mesh("NeedleCap", gauge.NeedleHolderObject.transform);
			return gauge;
		}

		static void RegisterGauges()
		{
			s_Tick = Build.Prefab(null, () => Mesh("Tick", null)).transform;
			s_TickLabel = Build.Prefab(null, () => Tmp("TickLabel", null).gameObject);
			s_Segment = Build.Prefab(null, () => Mesh("Segment", null)).transform;
			s_GuideBox = Build.Prefab(null, () => Mesh("GuideBox", null)).transform;
			s_RPMTick = Build.Prefab(null, () => Tmp("RPMTick", null).gameObject);

			Transform rpmPanel = GaugePanel<RPMGaugeEdit>(p =>
			{
				p.MinRPMSetInput.onEndEdit.AddListener(p.OnMinRPMEndEdit);
				p.RedlinePctInput.PercentInputControl.onEndEdit.AddListener(p.RedlinePctInput.OnEndEdit);
				Radio(p.DynamicRPMToggle, p.SetRPMToggle);
			});
			Widget("RPM Gauge", w =>
			{
				RPMGauge gauge = Gauge<RPMGauge, RPMGaugePersist, DynamicRPMReader>(w, "RPM x 1000");
				gauge.TellTale = Mesh("Telltale", gauge.NeedleHolderObject.transform);
				gauge.TellTale.AddComponent<TelltaleUpdater>().MasterNeedle = gauge.Needle.transform;
				gauge.bShowRedline = gauge.bShowTelltale = true;
				gauge.FixedMaxRPM = 8000;
			}, rpmPanel);

			Widget("Speed Gauge", w =>
			{
				SpeedGauge gauge = Gauge<SpeedGauge, SpeedGaugePersist, SpeedNeedle>(w, "km/h");
				gauge.FixedMaxSpeed = 300;
				gauge.StepSize = 20;
			}, GaugePanel<SpeedGaugeEdit>());

			Widget("Boost Gauge", w =>
			{
				BoostGauge gauge = Gauge<BoostGauge, BoostGaugePersist, BoostNeedleUpdater>(w, "BOOST");
				gauge.FixedMaxBoost = 2f;
				gauge.StepSize = 0.5f;
			}, GaugePanel<BoostGaugeEdit>(p =>
			{
				p.FixedMaxBoostInput.onEndEdit.AddListener(p.OnMaxBoostEndEdit);
				p.MinBoostInput.onEndEdit.AddListener(p.OnMinBoostEndEdit);
				p.StepSizeInput.onEndEdit.AddListener(p.OnStepSizeEndEdit);
				Radio(p.DynamicMaxBoostToggle, p.SetBoostToggle);
			}));

			Widget("Fuel Gauge", w => Gauge<FuelGauge, FuelGaugePersist, FuelNeedle>(w, "FUEL"), GaugePanel<FuelGaugeEdit>());

			Transform tempPanel = GaugePanel<WaterGaugeEdit>();
			Widget("Water Gauge", w =>
			{
				WaterGauge gauge = Gauge<WaterGauge, WaterGaugePersist, WaterNeedle>(w, "WATER");
				gauge.StepSize = 20;
			}, tempPanel);
			Widget("Oil Gauge", w =>
			{
				WaterGauge gauge = Gauge<WaterGauge, WaterGaugePersist, OilNeedle>(w, "OIL");
				gauge.bOil = true;
				gauge.MinWaterTemp = 50;
				gauge.MaxWaterTemp = 150;
				gauge.StepSize = 25;
			}, tempPanel);

			// ---- solid bars: the "Bar" child is scaled along x by the value, its BarObject drawn ----

			Transform barPanel = Panel<BarEdit>();
			Widget("Fuel Bar", w => Bar<FuelBarUpdater, FuelBarUpdaterPersist>(w), barPanel);
			Widget("Battery Bar", w => Bar<BatteryBarUpdater, BatteryBarUpdaterPersist>(w), barPanel);
			Widget("Battery Allocation Bar", w => Bar<BatteryAllocationUpdater, BatteryAllocationUpdaterPersist>(w), barPanel);

			Widget("RPM Bar Solid", w =>
			{
				RPMBarSolidUpdater bar = Bar<RPMBarSolidUpdater, RPMBarSolidUpdaterPersist>(w);
				bar.bUseShiftColour = true;
				bar.RPMGradients = new[]
				{
					Gradient(Color.green, Color.yellow, Color.red),
					Gradient(Color.blue, Color.cyan, Color.white),
					Gradient(Color.white, new Color(1f, 0.5f, 0f), Color.red),
				};
				bar.NonLinearValueCurve = Curve(0, 0, 0.5f, 0.25f, 1, 1);
			}, Panel<RPMBarSolidEdit>(p =>
			{
				GameObject dropdown = Build.Object("GradientDropdown", p.transform);
				p.GradientDropdown = dropdown.AddComponent<GradientDropdown>();
				p.GradientDropdown.captionText = Build.Object("Label", dropdown.transform).AddComponent<Text>();
				Build.Object("CaptionGradientImage", dropdown.transform).AddComponent<Image>();
				p.GradientDropdown.onValueChanged.AddListener(p.GradientDropdown.SetCaption);
			}));

			// Pedal inputs: a bar that grows upwards with the input (its background bar is hidden).
			Widget("Throttle Bar", w => Parts<ThrottleUpdater>(w, "Throttle"));
			Widget("Brake Bar", w => Parts<BrakeUpdater>(w, "Brake"));
			Widget("Clutch Bar", w => Parts<ClutchUpdater>(w, "Clutch"));

			Widget("Tyre Wear Bars", w => Parts<TyreWearUpdater>(w, "TyreWear").gameObject.AddComponent<TyreWearPersist>(),
				Panel<TyreWearEdit>(p => p.CustomRange.onEndEdit.AddListener(p.OnCustomRangeEndEdit)));

			Widget("Delta Bar", w =>
			{
				DeltaBarUpdater bar = Parts<DeltaBarUpdater>(w, "DeltaBar");
				bar.GreenLine.GetComponent<Renderer>().sharedMaterial = new Material((Shader)null) { color = Color.green };
				bar.RedLine.GetComponent<Renderer>().sharedMaterial = new Material((Shader)null) { color = Color.red };
			});

			Widget("Steering Wheel", w =>
			{
				GameObject steering = Build.Object("Steering", w.transform);
				steering.AddComponent<SteeringUpdater>();
				steering.AddComponent<SteeringInputPersist>();
				Mesh("Wheel", steering.transform);
			}, Panel<SteeringInputEdit>(p => p.WheelRangeInput.onEndEdit.AddListener(p.OnWheelRangeEndEdit)));

			// ---- segmented RPM bars ----

			Widget("RPM Bar", w =>
			{
				RPMBarBuilder builder = Builder(w, Build.Object("RPMBars", w.transform), 40);
				builder.GuideTarget = Build.Object("RPMGuide", w.transform);

				RPMBarUpdater updater = Build.Object("RPMBar", w.transform).AddComponent<RPMBarUpdater>();
				updater.gameObject.AddComponent<RPMBarUpdaterPersist>();
				updater.rpmBarBuilder = builder;
				updater.bDisplayRPMTickPoints = true;
				updater.LinearValueCurve = Curve(0, 0, 1, 1);
				updater.NonLinearValueCurve = Curve(0, 0, 0.5f, 0.25f, 1, 1);

				RPMTicks ticks = Build.Object("Ticks", w.transform).AddComponent<RPMTicks>();
				ticks.WidgetParent = w;
				ticks.rpmBarBuilder = builder;
				ticks.rpmBarUpdater = updater;
				ticks.rpmTickPrefab = s_RPMTick;
				updater._RPMTicks = ticks;
				updater.Ticks = ticks.gameObject;

				GameObject guide = Build.Object("BottomGuide", w.transform);
				guide.AddComponent<FastLineRenderer>();
				updater.RPMGuideDrawer = guide.AddComponent<RPMGuideDrawer>();
				updater.RPMGuideDrawer.WidgetParent = w;
			}, Panel<RPMBarEditScreen>(p =>
			{
				p.PresetDropdown.AddOptions(new List<string>(Enum.GetNames(typeof(RPMBarUpdater.RPMBarBuilderPreset))));
				p.PresetDropdown.onValueChanged.AddListener(p.OnPresetValueChange);
				p.LinearToggle.onValueChanged.AddListener(p.OnLinearToggleChange);
				p.NonLinearToggle.onValueChanged.AddListener(p.OnNonLinearToggleChange);
				p.BottomGuideToggle.onValueChanged.AddListener(p.OnBottomGuideToggleChange);
				p.TicksToggle.onValueChanged.AddListener(p.OnTicksToggleChange);
				p.RPMGuideToggle.onValueChanged.AddListener(p.OnRPMGuideToggleChange);
				Radio(p.LinearToggle, p.NonLinearToggle);
			}));

			// 100 segments, lit between the tick points of TickPoints' table for the car's max RPM.
			Widget("RPM Bar NL", w =>
			{
				RPMBarNLUpdater updater = Build.Object("RPMBarNL", w.transform).AddComponent<RPMBarNLUpdater>();
				updater.RPMBars = Build.Object("RPMBars", updater.transform).transform;
				updater.rpmBarBuilder = Builder(w, updater.RPMBars.gameObject, 100);
				updater.CreateDynamicBar = true;
			});
		}

		/// <summary>The segment builder, left of the widget's centre, stepping right along plain
		/// curves; the RPM bar's preset replaces them.</summary>
		static RPMBarBuilder Builder(GameObject w, GameObject target, int elements)
		{
			GameObject b = Build.Object("RPMBarBuilder", w.transform);
			b.transform.localPosition = new Vector3(-2f, 0, 0);
			b.transform.localScale = new Vector3(3.2f / elements, 0.4f, 1f);
			b.AddComponent<RPMBarBuilderPersist>();
			RPMBarBuilder builder = b.AddComponent<RPMBarBuilder>();
			builder.ParentWidget = w.transform;
			builder.RPMBarPrefab = s_Segment;
			builder.RPMGuidePrefab = s_GuideBox;
			builder.RPMTarget = target;
			builder.NumberElements = elements;
			builder.RotationCurve = Curve(0, 0);
			builder.XScaleCurve = builder.YScaleCurve = Curve(0, 1);
			builder.StepCurve = Curve(0, 4f / elements);
			return builder;
		}
	}
}
