// The lights, indicators and decorative widgets and their edit panels: RPM lights, warning light,
// flag, DRS and P2P indicators, background, box, line, image, tyre temperature indicator and track
// map. A light's colour is the material colour of its "ColourObj" renderer, shown while it is lit.
using System;
using System.Collections.Generic;
using System.Linq;
using DigitalRuby.FastLineRenderer;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Widgets
	{
		/// <summary>The RPM lights' colours as shipped: four green, four red, four blue; the light
		/// count goes up to one light a colour.</summary>
		static readonly Color[] RpmColours = Enumerable.Repeat(Color.green, 4).Concat(Enumerable.Repeat(Color.red, 4)).Concat(Enumerable.Repeat(Color.blue, 4)).ToArray();

		/// <summary>
		/// Registers every light and decorative widget through Widget. Each gets a callback that
		/// fills the new widget object and, where it can be edited, an edit-panel prefab made by
		/// Panel.
		/// </summary>
		static void RegisterLights()
		{
			// The RPM light and backing prefabs are made once here and shared by every RPM Lights
			// widget built later.
			RpmLights();

			Widget("Warning Light", w =>
			{
				// The warning light is a BaseLight child whose ColourObj lamp is red.
				WarningLightController warning = Build.Object("WarningLight", w.transform).AddComponent<WarningLightController>();
				warning.Light = Build.Object("Light", warning.transform).AddComponent<BaseLight>();
				warning.Light.ColourObj = Lamp(warning.Light.transform, "ColourObj", Color.red);
			});

			// FlagUpdater goes on the green lamp object itself, not on a separate child.
			Widget("Flag", w => Lamp(w.transform, "Flag", Color.green).AddComponent<FlagUpdater>());

			Widget("DRS", w =>
			{
				DRSUpdater drs = Build.Object("DRSUpdater", w.transform).AddComponent<DRSUpdater>();
				drs.gameObject.AddComponent<DRSUpdaterPersistence>();
				// Yellow marks DRS as available and green marks it open; the indicator lamp itself
				// starts white.
				drs.DRSAvailableColour = Color.yellow;
				drs.DRSOpenColour = Color.green;
				drs.DRSIndicator = Lamp(drs.transform, "Indicator", Color.white);
				// These are two placement marks: NormalPos at (0, 0, 0) with scale 1, and
				// NumberPos at (-0.5, 0, 0) with scale 0.6. The number text starts as "0".
				drs.normalTrans = Spot(drs.transform, "NormalPos", 0f, 1f);
				drs.numberTrans = Spot(drs.transform, "NumberPos", -0.5f, 0.6f);
				drs.DRSNumber = Text<UpdateTextData>(w, "TextData", 0.5f, text: "0");
			}, Panel<DRSUpdaterEdit>("DRSDetails", p =>
			{
				p.DRSAvailColourWidget = Swatch<DefaultColourWidget>("DRSAvailColourWidget", p.transform);
				p.DRSActiveColourWidget = Swatch<DefaultColourWidget>("DRSActiveColourWidget", p.transform);
			}));

			Widget("P2P", w =>
			{
				// Built the same way as DRS, with the same colours, marks and "0" text; its panel
				// fields use the PTP spelling.
				P2PUpdater p2p = Build.Object("P2PUpdater", w.transform).AddComponent<P2PUpdater>();
				p2p.gameObject.AddComponent<P2PUpdaterPersistence>();
				p2p.P2PAvailableColour = Color.yellow;
				p2p.P2POpenColour = Color.green;
				p2p.P2PIndicator = Lamp(p2p.transform, "Indicator", Color.white);
				p2p.normalTrans = Spot(p2p.transform, "NormalPos", 0f, 1f);
				p2p.numberTrans = Spot(p2p.transform, "NumberPos", -0.5f, 0.6f);
				p2p.P2PNumber = Text<UpdateTextData>(w, "TextData", 0.5f, text: "0");
			}, Panel<P2PUpdaterEdit>("P2PDetails", p =>
			{
				p.PTPAvailColourWidget = Swatch<DefaultColourWidget>("PTPAvailColourWidget", p.transform);
				p.PTPActiveColourWidget = Swatch<DefaultColourWidget>("PTPActiveColourWidget", p.transform);
			}));

			Background();
			Box();
			Line();
			Image();
			TyreTemps();

			// The map file is read from the fixed path in MapUpdater.
			Widget("Track Map", w =>
			{
				GameObject map = Build.Object("Map", w.transform);
				// MapUpdater is handed the FastLineRenderer added to the same Map object.
				map.AddComponent<MapUpdater>().flRender = map.AddComponent<FastLineRenderer>();
			});
		}

		/// <summary>A child whose renderer's material colour is the given one.</summary>
		static GameObject Lamp(Transform parent, string name, Color colour, float x = 0f, float y = 0f)
		{
			// x and y are in the parent's local space and z is always 0.
			GameObject go = Build.Object(name, parent);
			go.transform.localPosition = new Vector3(x, y, 0f);
			// Each call makes a new material, so lamps never share one and recolouring one lamp
			// leaves the others as they are.
			go.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null) { color = colour };
			return go;
		}

		/// <summary>An empty child that marks a place and size.</summary>
		static Transform Spot(Transform parent, string name, float x, float scale)
		{
			Transform t = Build.Object(name, parent).transform;
			// Only x is placed. The scale is uniform in x and y while z stays 1; for example,
			// scale 0.6 gives (0.6, 0.6, 1).
			t.localPosition = new Vector3(x, 0f, 0f);
			t.localScale = new Vector3(scale, scale, 1f);
			return t;
		}

		/// <summary>An edit panel prefab (WidgetDetails.DetailsObject): the panel script T with its
		/// controls and a menu closer that destroys the panel.</summary>
		static Transform Panel<T>(string name, Action<T> build) where T : Component
		{
			// The panel is built inside the Build.Prefab factory. build receives the T that
			// Build.Fill returned, so callbacks read fields such as p.BacklightOnToggle only after
			// that call.
			return Build.Prefab(null, () =>
			{
				GameObject go = Build.Object(name);
				go.AddComponent<MenuCloser>().bDestroyMenuObject = true;
				build(Build.Fill(go.AddComponent<T>()));
				return go;
			}).transform;
		}

		/// <summary>A list row prefab (a scroller's cell view or a panel's row).</summary>
		static T Row<T>(string name, Action<T> build = null) where T : Component
		{
			// row is assigned inside the factory, so the method returns a non-null component only
			// if Build.Prefab runs the factory before returning. The object Build.Prefab returns
			// is dropped, and the component stands for the prefab.
			T row = null;
			Build.Prefab(null, () =>
			{
				row = Build.Fill(Build.Object(name).AddComponent<T>());
				build?.Invoke(row);
				return row.gameObject;
			});
			return row;
		}

		static void RpmLights()
		{
			// Makes one prefab per LightType name, in the order Enum.GetNames gives (by underlying
			// value). Each is named "Light_" plus the name and has a white ColourObj lamp.
			GameObject[] lights = Enum.GetNames(typeof(RPMLightController.LightType)).Select(type => Build.Prefab(null, () =>
			{
				RPMLight light = Build.Object("Light_" + type).AddComponent<RPMLight>();
				light.ColourObj = Lamp(light.transform, "ColourObj", Color.white);
				return light.gameObject;
			})).ToArray();
			// Skip(1) gives the first LightBackingType name no prefab, so backings[i] belongs to
			// the name at position i + 1. Each backing's Tint lamp starts inactive.
			GameObject[] backings = Enum.GetNames(typeof(RPMLightController.LightBackingType)).Skip(1).Select(type => Build.Prefab(null, () =>
			{
				GameObject backing = Build.Object(type);
				Lamp(backing.transform, "Tint", Color.white).SetActive(false);
				return backing;
			})).ToArray();

			Widget("RPM Lights", w =>
			{
				RPMLightController c = Build.Object("RPMLights", w.transform).AddComponent<RPMLightController>();
				c.gameObject.AddComponent<RPMLightController_Persist>();
				c.bFullEdit = true;
				c.LightPrefabs = lights;
				c.LightBackingPrefabs = backings;
				// A new list copies RpmColours, so colour edits on one widget never reach the
				// shared array or other widgets.
				c.RPMLightColourList = new List<Color>(RpmColours);
				c.RPMLights = new List<RPMLight>();
				// The curve runs from 0.5 at time 0 to 1 at time 1: steep at the start (tangent 1)
				// and nearly flat at the end (tangent 0.1).
				c.RPMNonLinearCurve = new AnimationCurve(new Keyframe(0f, 0.5f, 1f, 1f), new Keyframe(1f, 1f, 0.1f, 0.1f));
				// A dark grey strip, 16 wide and 1.5 high, scaled in the lamp's local space.
				c.Background = Lamp(c.transform, "Background", new Color(0.1f, 0.1f, 0.1f));
				c.Background.transform.localScale = new Vector3(16f, 1.5f, 1f);
			}, RpmLightsPanel());
		}

		/// <summary>Two tabs: the lights (count, type, backing, blink, alarm, tint, DRS) and the RPM
		/// points (mode, a colour and a point a light).</summary>
		static Transform RpmLightsPanel()
		{
			// T is TabController here, so the tab buttons and both tab panels hang off the panel
			// object itself.
			return Panel<TabController>("RPMLightsDetails", tabs =>
			{
				ToggleGroup group = tabs.gameObject.AddComponent<ToggleGroup>();

				EditLightsTab lights = Build.Add<EditLightsTab>("LightsTab", tabs.transform);
				lights.AlarmColourWidget = Swatch<DefaultColourWidget>("AlarmColourWidget", lights.transform);
				// Gives options "1" to "12", one per entry in RpmColours, so option index n - 1
				// stands for n lights.
				lights.NumLightDropDown.AddOptions(Enumerable.Range(1, RpmColours.Length).Select(n => n.ToString()).ToList());
				// Uses the same names in the same order as the light prefabs, so a dropdown index
				// and a LightPrefabs index name the same type.
				lights.LightTypeDropDown.AddOptions(Enum.GetNames(typeof(RPMLightController.LightType)).ToList());
				lights.TintInput.onEndEdit.AddListener(lights.OnTintEndEdit);

				EditRPMTab rpm = Build.Add<EditRPMTab>("RPMTab", tabs.transform, false);
				rpm.LightModeDropDown.AddOptions(Enum.GetNames(typeof(RPMLightController.RPMRangeTypes)).ToList());
				rpm.LightModeDropDown.onValueChanged.AddListener(rpm.OnLightModeChange);
				// The selector's row prefab is assigned before Build.Fill runs on the selector;
				// the RPM point selector below follows the same order.
				rpm.lightColourSelector = Build.Object("LightColours", rpm.transform).AddComponent<LightColourSelector>();
				rpm.lightColourSelector.LightSelectorUIPrefab = Build.Prefab(null, () =>
				{
					GameObject picker = Build.Object("LightColour");
					picker.AddComponent<Image>();
					picker.AddComponent<LightColourPicker>();
					return picker;
				});
				Build.Fill(rpm.lightColourSelector);
				rpm.rpmPointSelector = Build.Object("RPMPoints", rpm.transform).AddComponent<RPMPointSelector>();
				rpm.rpmPointSelector.RPMSelectorUIPrefab = Build.Prefab(null, () =>
				{
					RPMPointCustom point = Build.Object("RPMPoint").AddComponent<RPMPointCustom>();
					point.RPMLightIndicator = Build.Object("RPMLightIndicator", point.transform).AddComponent<Image>();
					point.RPMInputControl = Build.Object("RPMInputControl", point.transform).AddComponent<InputField>();
					// Each RPM point row listens to its own input field, which fires when editing
					// ends.
					point.RPMInputControl.onEndEdit.AddListener(point.OnEndEdit);
					return point.gameObject;
				});
				Build.Fill(rpm.rpmPointSelector);

				Toggle lightsButton = Build.Object("LightsTabButton", tabs.transform).AddComponent<Toggle>();
				Toggle rpmButton = Build.Object("RPMTabButton", tabs.transform).AddComponent<Toggle>();
				// Both toggles join one ToggleGroup, so switching one on switches the other off.
				lightsButton.group = rpmButton.group = group;
				// isOn is set before any listener is added, so the start state triggers no
				// UpdatePanels. The button and panel arrays share the order Lights, RPM.
				lightsButton.isOn = true;
				tabs.TabButtons = new[] { lightsButton, rpmButton };
				tabs.TabPanels = new[] { lights.gameObject, rpm.gameObject };
				lightsButton.onValueChanged.AddListener(tabs.UpdatePanels);
				rpmButton.onValueChanged.AddListener(tabs.UpdatePanels);
			});
		}

		static void Background()
		{
			Widget("Background", w =>
			{
				// The collider's 16 by 10 face matches the background plane's scale set just
				// below.
				w.GetComponent<BoxCollider>().size = new Vector3(16f, 10f, 0.1f);
				GameObject plane = Lamp(w.transform, "Background", Color.black);
				plane.transform.localScale = new Vector3(16f, 10f, 1f);
				plane.AddComponent<MeshFilter>();
				BackgroundUpdater bg = Build.Fill(plane.AddComponent<BackgroundUpdater>());
				plane.AddComponent<BackgroundScreenPersistence>();
				// The screen is black, the backlight is blue (0.2, 0.3, 0.6), and ShiftColour is
				// red.
				bg.BackgroundColour = Color.black;
				bg.BacklightColour = new Color(0.2f, 0.3f, 0.6f);
				bg.ShiftColour = Color.red;
			}, Panel<BGEditScreen>("BackgroundDetails", p =>
			{
				p.BacklightOnToggle.onValueChanged.AddListener(p.OnBacklightToggleChange);
				p.RPMShiftAlarmToggle.onValueChanged.AddListener(p.OnShiftToggleChange);
				// Makes one swatch per ColourTarget value, named after that value and told which
				// target it edits.
				foreach (BGScreenColourWidget.ColourTarget target in Enum.GetValues(typeof(BGScreenColourWidget.ColourTarget)))
					Swatch<BGScreenColourWidget>(target.ToString(), p.transform).Target = target;
				BGRPMShiftPoint shift = Build.Add<BGRPMShiftPoint>("ShiftPoint", p.transform);
				shift.RPMSliderControl.onValueChanged.AddListener(shift.SliderChange);
				// Wired like the global shift point: the slider fires on every change, the text
				// field when editing ends.
				shift.RPMInputControl.onEndEdit.AddListener(shift.OnEndEdit);
			}));
		}

		/// <summary>The box's outline is drawn through four corner marks a side (world positions): bottom
		/// middle, bottom corner, top corner, top middle; its width and height push the corners out.</summary>
		static void Box()
		{
			Widget("Box", w =>
			{
				w.GetComponent<BoxCollider>().size = new Vector3(4f, 2f, 0.1f);
				BoxWidget box = Build.Object("Box", w.transform).AddComponent<BoxWidget>();
				box.gameObject.AddComponent<BoxPersist>();
				box.Parent = w;
				box.LineColour = Color.white;
				box.RBoxPos = new List<Vector2>();
				box.LBoxPos = new List<Vector2>();
				box.RightPositions = Build.Object("RightPositions", box.transform);
				box.LeftPositions = Build.Object("LeftPositions", box.transform);
				// For the right side (x = 1), the corners are Corner0 (0, -1), Corner1 (1, -1),
				// Corner2 (1, 0) and Corner3 (0, 0). The left side mirrors x to -1.
				foreach (var (side, x) in new[] { (box.RightPositions, 1f), (box.LeftPositions, -1f) })
					for (int i = 0; i < 4; i++)
						Build.Object("Corner" + i, side.transform).transform.localPosition = new Vector3(i == 0 || i == 3 ? 0f : x, i < 2 ? -1f : 0f, 0f);
				box.LineRendererR = Build.Object("LineRendererR", box.transform).AddComponent<LineRenderer>();
				box.LineRendererL = Build.Object("LineRendererL", box.transform).AddComponent<LineRenderer>();
				// Four points per renderer, one for each corner mark on its side.
				box.LineRendererR.positionCount = box.LineRendererL.positionCount = 4;
				box.SegmentPrefab = Build.Prefab(null, () =>
				{
					GameObject segment = Build.Object("Segment");
					segment.AddComponent<LineRenderer>();
					return segment;
				});
			}, Panel<BoxEdit>("BoxDetails", p =>
			{
				p.LineColourWidget = Swatch<DefaultColourWidget>("LineColourWidget", p.transform);
				p.NumSegments.onEndEdit.AddListener(p.SegmentsEndEdit);
			}));
		}

		static void Line()
		{
			Widget("Line", w =>
			{
				GameObject go = Build.Object("Line", w.transform);
				LineWidget line = go.AddComponent<LineWidget>();
				go.AddComponent<LinePersist>();
				line.FLRender = go.AddComponent<FastLineRenderer>();
				// The line is white with radius 0.05 and runs 2 units horizontally from (-1, 0) to
				// (1, 0).
				line.LineRadius = 0.05f;
				line.LineColour = Color.white;
				line.LinePositions = new List<Vector2> { new Vector2(-1f, 0f), new Vector2(1f, 0f) };
			}, Panel<LineEdit>("LineDetails", p =>
			{
				p.LineColourWidget = Swatch<DefaultColourWidget>("LineColourWidget", p.transform);
				p.LineScroller = Build.Object("LineScroller", p.transform).AddComponent<LineScrollerController>();
				p.LineScroller.lineCellViewPrefab = Row<LineCellView>("LineCell", cell =>
				{
					// A row is light blue when selected and dark grey otherwise. Both position
					// fields feed the same UpdateFromUI handler when editing ends.
					cell.selectedColor = new Color(0.3f, 0.6f, 1f);
					cell.unSelectedColor = new Color(0.2f, 0.2f, 0.2f);
					cell.Xposition.onEndEdit.AddListener(cell.UpdateFromUI);
					cell.Yposition.onEndEdit.AddListener(cell.UpdateFromUI);
				});
				Build.Fill(p.LineScroller);
			}));
		}

		/// <summary>A built-in picture: its texture and the plane size it is shown at.</summary>
		static TextureInfo Picture(string name, float width, float height, bool transparent) => new TextureInfo
		{
			texture = (Texture)Resources.Load("Textures/" + name, typeof(Texture2D)),
			Width = width,
			Height = height,
			bIsTransparent = transparent,
		};

		/// <summary>The image panel opens two lists: the built-in pictures and the PNG/JPG files on
		/// the device (folders first).</summary>
		static void Image()
		{
			Widget("Image", w =>
			{
				ImageWidget image = Lamp(w.transform, "Image", Color.white).AddComponent<ImageWidget>();
				image.gameObject.AddComponent<ImagePersist>();
				// There are three built-in pictures: Carbon at 4 by 4, Brushed Metal at 4 by 2,
				// and a transparent Logo at 2 by 2.
				image.AvailableTextureInfo = new[] { Picture("Carbon", 4f, 4f, false), Picture("Brushed Metal", 4f, 2f, false), Picture("Logo", 2f, 2f, true) };
			}, Panel<ImageEdit>("ImageDetails", p =>
			{
				// Both offset fields share OnEndEditOffset, which fires once each time either
				// field finishes editing.
				p.OffsetX.onEndEdit.AddListener(p.OnEndEditOffset);
				p.OffsetY.onEndEdit.AddListener(p.OnEndEditOffset);
				// One highlight pair is shared by the rows of both scrollers.
				Color selected = new Color(0.3f, 0.6f, 1f), unselected = new Color(0.2f, 0.2f, 0.2f);

				// Both selectors start hidden, and each gets its own MenuCloser.
				p.ImageSelector.SetActive(false);
				p.ImageSelector.AddComponent<MenuCloser>();
				ImageScrollerController pictures = p.ImageSelector.AddComponent<ImageScrollerController>();
				pictures.imageCellViewPrefab = Row<ImageCellView>("ImageCell", cell => (cell.selectedColor, cell.unSelectedColor) = (selected, unselected));
				Build.Fill(pictures);

				p.ImportSelector.SetActive(false);
				p.ImportSelector.AddComponent<MenuCloser>();
				ImageFileScrollerController files = p.ImportSelector.AddComponent<ImageFileScrollerController>();
				files.imageCellViewPrefab = Row<ImageFileCellView>("FileCell", cell => (cell.selectedColor, cell.unSelectedColor) = (selected, unselected));
				// Resources.Load returns null when the asset is not found, and the icon then stays
				// null.
				files.FolderIcon = (Texture)Resources.Load("FolderIcon", typeof(Texture2D));
				files.FileIcon = (Texture)Resources.Load("FileIcon", typeof(Texture2D));
				Build.Fill(files);
			}));
		}

		/// <summary>Four tyres coloured by temperature, each with its temperature beside it.</summary>
		static void TyreTemps()
		{
			Widget("Tyre Temp Indicator", w =>
			{
				TyreTempIndicator t = Build.Object("TyreTemps", w.transform).AddComponent<TyreTempIndicator>();
				t.gameObject.AddComponent<TyreTempIndicatorPersist>();
				// The optimal range 80 to 100 matches the flat 0.5 stretch between the curve keys
				// at 80 and 100.
				t.MinOptimalTemp = 80f;
				t.MaxOptimalTemp = 100f;
				t.bDisplayTemps = true;
				// Temperature to value: cold 0, optimal 0.5, hot 1 (the keys' times are set from the
				// optimal range when the widget starts); value to colour: blue, green, red.
				t.ValueCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(72f, 0.25f), new Keyframe(80f, 0.5f), new Keyframe(100f, 0.5f), new Keyframe(120f, 1f));
				// Value 0.5 on the curve lands on green. Alpha is 1 at both ends, so every
				// temperature colour is fully opaque.
				t.TemperatureGradient = new Gradient();
				t.TemperatureGradient.SetKeys(
					new[] { new GradientColorKey(Color.blue, 0f), new GradientColorKey(Color.green, 0.5f), new GradientColorKey(Color.red, 1f) },
					new[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) });
				string[] wheels = { "FL", "FR", "RL", "RR" };
				var tyres = new GameObject[4];
				var texts = new GameObject[4];
				for (int i = 0; i < 4; i++)
				{
					// For example: i=0 FL (-0.4, 0.5), i=1 FR (0.4, 0.5), i=2 RL (-0.4, -0.5), i=3
					// RR (0.4, -0.5). Each text sits three times further out, at x = 1.2 or -1.2.
					float x = i % 2 == 0 ? -0.4f : 0.4f, y = i < 2 ? 0.5f : -0.5f;
					tyres[i] = Lamp(t.transform, wheels[i], Color.white, x, y);
					TyreTempUpdater text = Text<TyreTempUpdater>(w, "TextData_" + wheels[i], x * 3f, y);
					// Tyre values are i + 1, so FL gets 1 and RR gets 4; value 0 is never assigned
					// here.
					text.TargetTyre = (TyreTempUpdater.TyreType)(i + 1);
					texts[i] = text.gameObject;
				}
				(t.FLTyre, t.FRTyre, t.RLTyre, t.RRTyre) = (tyres[0], tyres[1], tyres[2], tyres[3]);
				(t.FLText, t.FRText, t.RLText, t.RRText) = (texts[0], texts[1], texts[2], texts[3]);
			}, Panel<TyreTempIndicatorEdit>("TyreTempDetails", p =>
			{
				p.MinOptimalTemp.onEndEdit.AddListener(p.OnMinOptimalEndEdit);
				p.MaxOptimalTemp.onEndEdit.AddListener(p.OnMaxOptimalEndEdit);
			}));
		}
	}
}
