// The widget prefabs' common shape (Widget, Text: other families build theirs with them) and the
// text readout widgets: a "TextData" child with the updater and its TextMeshPro, and a "Label",
// with their edit panels (Details).
using System;
using System.Collections.Generic;
using TMPro;
using TouchScript.Behaviors;
using TouchScript.Gestures;
using TouchScript.Gestures.TransformGestures;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Widgets
	{
		/// <summary>A widget prefab, registered as Resources.Load("Widgets/" + name) returns it: the
		/// root tagged "Widget" with the selector, details (the edit panel prefab, if it has one),
		/// persistence, its collider and touch gestures; content adds its children.</summary>
		internal static GameObject Widget(string name, Action<GameObject> content, Transform details = null)
		{
			return Build.Prefab("Widgets/" + name, () =>
			{
				GameObject w = Build.Object(name);
				w.tag = "Widget";
				w.AddComponent<WidgetSelector>();
				w.AddComponent<WidgetDetails>().DetailsObject = details;
				w.AddComponent<WidgetPersistence>();
				w.AddComponent<BoxCollider>().size = new Vector3(2f, 1f, 0.1f);
				w.AddComponent<TapGesture>();
				w.AddComponent<TransformGesture>().enabled = false;
				w.AddComponent<Transformer>().enabled = false;
				content(w);
				return w;
			});
		}

		/// <summary>A text child: its TextMeshPro in the default font, the updater T and the
		/// persistence that saves both.</summary>
		internal static T Text<T>(GameObject widget, string name, float x = 0, float y = 0, string text = "") where T : UpdateTextData
		{
			GameObject go = Build.Object(name, widget.transform);
			go.transform.localPosition = new Vector3(x, y, 0);
			TextMeshPro tmp = go.AddComponent<TextMeshPro>();
			tmp.font = Resources.Load("arial SDF", typeof(TMP_FontAsset)) as TMP_FontAsset;
			tmp.text = text;
			T updater = go.AddComponent<T>();
			updater.TextMeshProObject = tmp;
			go.AddComponent<TextUpdaterPersistence>();
			return updater;
		}

		/// <summary>A readout: TextData with updater T above its label; own adds its own edit
		/// controls to the panel.</summary>
		static void Readout<T>(string name, string label, Action<T> setup = null, bool showLabel = true, Action<Transform> own = null) where T : UpdateTextData
		{
			Widget(name, w =>
			{
				T data = Text<T>(w, "TextData", text: showLabel ? "" : label);
				Text<UpdateTextData>(w, "Label", y: 0.8f, text: label).gameObject.SetActive(showLabel);
				setup?.Invoke(data);
			}, own == null && showLabel ? s_Details : Details(showLabel, own));
		}

		static Transform s_Details;
		static readonly List<string> Alignments = new List<string>(Enum.GetNames(typeof(UpdateTextData.Alignment)));

		/// <summary>A text readout's edit panel (WidgetDetails.DetailsObject; MenuCloser.CloseMenu
		/// closes it): IgnoreGlobal (the readout keeps its own font and colour), the Font and the
		/// Colour (a swatch: WidgetColour.OpenColourTray), the Label on/off and the Align of the
		/// values, or for a readout whose text is its label the Text and its alignment (LabelEdit);
		/// then the readout's own controls.</summary>
		static Transform Details(bool labelled = true, Action<Transform> own = null)
		{
			return Build.Prefab(null, () =>
			{
				GameObject panel = Build.Object("TextDetails");
				panel.AddComponent<MenuCloser>().bDestroyMenuObject = true;
				Transform p = panel.transform;
				IgnoreGlobal ignore = Build.Object("IgnoreGlobal", p).AddComponent<IgnoreGlobal>();
				ignore.FontDropdown = Build.Add<WidgetFont>("Font", p).FontDropdown;
				ignore.WidgetColourPrefab = Swatch<WidgetColour>("Colour", p).transform;
				Build.Fill(ignore);
				if (labelled)
				{
					Build.Add<WidgetLabel>("Label", p);
					Build.Add<WidgetTextAlign>("Align", p).textAlignDropdown.AddOptions(Alignments);
				}
				else Build.Add<LabelEdit>("Text", p).textAlignDropdown.AddOptions(Alignments);
				own?.Invoke(p);
				Wire(panel);
				return panel;
			}).transform;
		}

		/// <summary>A readout's own controls: its edit script T, with its controls as children.</summary>
		static Action<Transform> Own<T>(Action<T> setup = null) where T : Component => p => { T c = Build.Add<T>(typeof(T).Name, p); setup?.Invoke(c); };

		/// <summary>A colour swatch: its colour shows on its image; OpenColourTray is its button.</summary>
		static T Swatch<T>(string name, Transform parent) where T : BaseColourWidget
		{
			GameObject go = Build.Object(name, parent);
			go.AddComponent<Image>();
			return go.AddComponent<T>();
		}

		static List<string> Places(int from, int to)
		{
			var places = new List<string>();
			for (int i = from; i <= to; i++) places.Add(i.ToString());
			return places;
		}

		/// <summary>Runs wire on each T in the panel, hidden ones too.</summary>
		static void On<T>(GameObject panel, Action<T> wire) where T : Component
		{
			foreach (T c in panel.GetComponentsInChildren<T>(true)) wire(c);
		}

		/// <summary>The text panels' events, as their prefabs wired them.</summary>
		static void Wire(GameObject copy)
		{
			On<IgnoreGlobal>(copy, c => c.IgnoreToggle.onValueChanged.AddListener(c.ChangeValue));
			On<WidgetFont>(copy, c => c.FontDropdown.onValueChanged.AddListener(c.ChangeFont));
			On<WidgetLabel>(copy, c => c.LabelToggle.onValueChanged.AddListener(c.ChangeValue));
			On<WidgetTextAlign>(copy, c => c.textAlignDropdown.onValueChanged.AddListener(c.ChangeFont));
			On<LabelEdit>(copy, c =>
			{
				c.LabelInputField.onEndEdit.AddListener(c.OnEndEdit);
				c.textAlignDropdown.onValueChanged.AddListener(c.SetLabelAlign);
			});
			On<GearUpdaterEdit>(copy, c =>
			{
				c.NeutralStringInputField.onEndEdit.AddListener(c.OnEndEdit);
				c.ShiftAlarmToggle.onValueChanged.AddListener(c.OnShiftAlarmChange);
			});
			On<IntervalsEdit>(copy, c => c.NumPlacesInput.onEndEdit.AddListener(c.OnEndEditNumPlaces));
			On<LapTimeEdit>(copy, c => c.PrevLapSecInput.onEndEdit.AddListener(c.OnEndEditPrevLap));
		}

		/// <summary>One readout a wheel (TextData_FL, _FR, _RL, _RR), each set to its tyre.</summary>
		static void Wheels<T>(string name, string label, Action<T, int> target) where T : UpdateTextData
		{
			Widget(name, w =>
			{
				string[] wheels = { "FL", "FR", "RL", "RR" };
				for (int i = 0; i < 4; i++)
					target(Text<T>(w, "TextData_" + wheels[i], i % 2 == 0 ? -0.6f : 0.6f, i < 2 ? 0.3f : -0.3f), i);
				Text<UpdateTextData>(w, "Label", y: 0.9f, text: label);
			}, s_Details);
		}

		static void RegisterText()
		{
			s_Details = Details();
			Readout<RPMUpdater>("RPM", "RPM");
			Readout<SpeedUpdater>("Speed", "SPEED");
			Readout<GearUpdater>("Gear", "GEAR", own: Own<GearUpdaterEdit>(c => Swatch<GearShiftAlarmColourWidget>("ShiftAlarmColour", c.transform)));
			Readout<FuelUpdater>("Fuel", "FUEL", own: Own<FuelUpdaterEdit>(c => c.FuelAlarmColour = Swatch<DefaultColourWidget>("FuelAlarmColour", c.transform)));
			Readout<FuelLapsUpdater>("Fuel Laps", "FUEL LAPS", own: Own<FuelLapsEdit>());
			Readout<FuelLapAverageUpdater>("Fuel Lap Average", "FUEL PER LAP", own: Own<FuelLapAverageEdit>(c => c.PrecisionDropDown.AddOptions(Places(0, 3))));
			Readout<FuelLastLapUpdater>("Fuel Last Lap", "FUEL LAST LAP", own: Own<FuelLastLapEdit>(c => c.PrecisionDropDown.AddOptions(Places(0, 3))));
			Readout<FuelTimeUpdater>("Fuel Time", "FUEL TIME", own: Own<FuelTimeEdit>());
			Readout<LapUpdater>("Lap", "LAP", own: Own<LapEdit>());
			Readout<LapTimeUpdater>("Lap Time", "LAP TIME", own: Own<LapTimeEdit>(c => c.PrecisionDropDown.AddOptions(Places(1, 3))));
			Readout<LastLapUpdater>("Last Lap", "LAST LAP");
			Readout<BestLapUpdater>("Best Lap", "BEST LAP");
			Readout<PositionUpdater>("Position", "POS", own: Own<PositionEdit>());
			Readout<SessionUpdater>("Session", "SESSION");
			Readout<SessionTimeUpdater>("Session Time", "SESSION TIME");
			Readout<DeltaUpdater>("Delta", "DELTA", own: Own<DeltaEdit>(c => c.PrecisionDropDown.AddOptions(Places(1, 3))));
			Readout<SplitTimeUpdater>("Split Time", "SPLIT", own: Own<SplitTimeEdit>(c => c.SplitTypeDropdown.AddOptions(new List<string>(Enum.GetNames(typeof(SplitTimeUpdater.SplitTypeE))))));
			Readout<AirTempUpdater>("Air Temp", "AIR TEMP");
			Readout<TrackTempUpdater>("Track Temp", "TRACK TEMP");
			Readout<OilTempUpdater>("Oil Temp", "OIL TEMP");
			Readout<WaterTempUpdater>("Water Temp", "WATER TEMP");
			Readout<BrakeBiasUpdater>("Brake Bias", "BRAKE BIAS");
			Readout<BatteryUpdater>("Battery", "BATTERY");
			Readout<BatteryAllocNumUpdater>("Battery Allocation Number", "ALLOCATION");
			// The text is the light: it takes the "on" colour while the aid works.
			Readout<ABSActiveUpdater>("ABS Active", "ABS", showLabel: false);
			Readout<TCActiveUpdater>("TC Active", "TC", showLabel: false);

			// The label says which of the two it shows.
			Widget("Time Lap Remaining", w =>
			{
				TimeLapUpdater data = Text<TimeLapUpdater>(w, "TextData");
				data.Label = Text<UpdateTextData>(w, "Label", y: 0.8f, text: "REMAINING LAPS");
			}, s_Details);

			// Gaps beside a column of positions.
			Widget("Intervals", w =>
			{
				IntervalsUpdater data = Text<IntervalsUpdater>(w, "TextData", 0.4f);
				data.PositionsTextPro = Text<UpdateTextData>(w, "Positions", -0.6f).TextMeshProObject;
				Text<UpdateTextData>(w, "Label", y: 0.8f, text: "INTERVALS");
			}, Details(own: Own<IntervalsEdit>(c => c.PrecisionDropDown.AddOptions(Places(1, 3)))));

			Wheels<TyreTempUpdater>("Tyre Temps", "TYRE TEMP", (t, i) => t.TargetTyre = (TyreTempUpdater.TyreType)(i + 1));
			Wheels<BrakeTempUpdater>("Brake Temps", "BRAKE TEMP", (t, i) => t.TargetTyre = (BrakeTempUpdater.TyreType)(i + 1));
			Wheels<TyreWearValuesUpdater>("Tyre Wear Values", "TYRE WEAR", (t, i) => t.TargetTyre = (TyreWearValuesUpdater.TyreType)(i + 1));
			Wheels<TyrePressureUpdater>("Tyre Pressures", "TYRE PRESSURE", (t, i) => t.TargetTyre = (TyrePressureUpdater.TyreType)i);
		}
	}
}
