// The widget prefabs' common shape (Widget, Text: other families build theirs with them) and the
// text readout widgets: a "TextData" child with the updater and its TextMeshPro, and a "Label".
using System;
using TMPro;
using TouchScript.Behaviors;
using TouchScript.Gestures;
using TouchScript.Gestures.TransformGestures;
using UnityEngine;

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

		/// <summary>A readout: TextData with updater T above its label.</summary>
		static void Readout<T>(string name, string label, Action<T> setup = null, bool showLabel = true) where T : UpdateTextData
		{
			Widget(name, w =>
			{
				T data = Text<T>(w, "TextData", text: showLabel ? "" : label);
				Text<UpdateTextData>(w, "Label", y: 0.8f, text: label).gameObject.SetActive(showLabel);
				setup?.Invoke(data);
			});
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
			});
		}

		static partial void RegisterText()
		{
			Readout<RPMUpdater>("RPM", "RPM");
			Readout<SpeedUpdater>("Speed", "SPEED");
			Readout<GearUpdater>("Gear", "GEAR");
			Readout<FuelUpdater>("Fuel", "FUEL");
			Readout<FuelLapsUpdater>("Fuel Laps", "FUEL LAPS");
			Readout<FuelLapAverageUpdater>("Fuel Lap Average", "FUEL PER LAP");
			Readout<FuelLastLapUpdater>("Fuel Last Lap", "FUEL LAST LAP");
			Readout<FuelTimeUpdater>("Fuel Time", "FUEL TIME");
			Readout<LapUpdater>("Lap", "LAP");
			Readout<LapTimeUpdater>("Lap Time", "LAP TIME");
			Readout<LastLapUpdater>("Last Lap", "LAST LAP");
			Readout<BestLapUpdater>("Best Lap", "BEST LAP");
			Readout<PositionUpdater>("Position", "POS");
			Readout<SessionUpdater>("Session", "SESSION");
			Readout<SessionTimeUpdater>("Session Time", "SESSION TIME");
			Readout<DeltaUpdater>("Delta", "DELTA");
			Readout<SplitTimeUpdater>("Split Time", "SPLIT");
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
			});

			// Gaps beside a column of positions.
			Widget("Intervals", w =>
			{
				IntervalsUpdater data = Text<IntervalsUpdater>(w, "TextData", 0.4f);
				data.PositionsTextPro = Text<UpdateTextData>(w, "Positions", -0.6f).TextMeshProObject;
				Text<UpdateTextData>(w, "Label", y: 0.8f, text: "INTERVALS");
			});

			Wheels<TyreTempUpdater>("Tyre Temps", "TYRE TEMP", (t, i) => t.TargetTyre = (TyreTempUpdater.TyreType)(i + 1));
			Wheels<BrakeTempUpdater>("Brake Temps", "BRAKE TEMP", (t, i) => t.TargetTyre = (BrakeTempUpdater.TyreType)(i + 1));
			Wheels<TyreWearValuesUpdater>("Tyre Wear Values", "TYRE WEAR", (t, i) => t.TargetTyre = (TyreWearValuesUpdater.TyreType)(i + 1));
			Wheels<TyrePressureUpdater>("Tyre Pressures", "TYRE PRESSURE", (t, i) => t.TargetTyre = (TyrePressureUpdater.TyreType)i);
		}
	}
}
