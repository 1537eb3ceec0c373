// The DashboardEditor scene's editing menus: the edit menu (the selection list, the move and scale
// arrows, rotate, delete, duplicate, details, typed position, scale, rotation and layer, pages and
// the selection outline), the add-widget menu and the colour tray. A button is the object holding
// its script (`call` it there); fields, lists and switches fire the events wired here.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class DashboardScene
	{
		static void BuildEditing()
		{
			EditMenuController edit = GameObject.Find("EditMenuController").GetComponent<EditMenuController>();
			BuildEditMenu(edit.EditMenuObject.transform);
			BuildAddWidgetMenu(edit.AddWidgetMenuObject);
			BuildColourTray();
		}

		static T Button<T>(string name, Transform parent) where T : Component
		{
			GameObject go = Build.Object(name, parent);
			go.AddComponent<Button>();
			return go.AddComponent<T>();
		}

		static void BuildEditMenu(Transform menu)
		{
			// The selection list: "None", "Root", then the widgets shown, by name.
			SelectionSelecter selecter = Build.Object("Selection", menu).AddComponent<SelectionSelecter>();
			selecter.SelectionDropdown = Build.Object("SelectionDropdown", selecter.transform).AddComponent<SelectionDropDown>();
			selecter.SelectionDropdown.captionText = Build.Object("Label", selecter.SelectionDropdown.transform).AddComponent<Text>();
			selecter.SelectionDropdown.onValueChanged.AddListener(selecter.OnValueChange);

			// Held arrows move or scale (ButtonDown ... ButtonUp).
			foreach (WidgetMover.Direction d in Enum.GetValues(typeof(WidgetMover.Direction)))
				Button<WidgetMover>(d.ToString(), menu).MoveDirection = d;
			Button<WidgetRotator>("Rotate", menu);
			Button<DeleteWidget>("Delete", menu);
			DuplicateWidget duplicate = Button<DuplicateWidget>("Duplicate", menu);
			duplicate.ButtonImage = duplicate.gameObject.AddComponent<Image>();
			Build.Fill(duplicate);
			Button<WidgetEdit>("Details", menu);
			// EditMenuController.ToggleAddWidgetMenu's button: no new widget while a copy waits.
			Button<DisableOnCopyButton>("AddWidget", menu);

			Position position = Build.Add<Position>("Position", menu);
			position.XInput.onEndEdit.AddListener(position.OnEndEditX);
			position.YInput.onEndEdit.AddListener(position.OnEndEditY);
			Scale scale = Build.Add<Scale>("Scale", menu);
			scale.XInput.onEndEdit.AddListener(scale.OnEndEditX);
			scale.YInput.onEndEdit.AddListener(scale.OnEndEditY);
			Build.Object("Uniform", scale.transform).AddComponent<InputField>().onEndEdit.AddListener(scale.OnEndEditS);
			Rotation rotation = Build.Add<Rotation>("Rotation", menu);
			rotation.RotationInput.onEndEdit.AddListener(rotation.OnEndEditRotation);
			Layer layer = Build.Add<Layer>("Layer", menu);
			layer.LayerInput.onEndEdit.AddListener(layer.OnEndEditLayer);

			// Pages: new, next, delete (asks first), the page number and the first-time hint.
			PageEditor pages = Build.Add<PageEditor>("Pages", menu);
			pages.DeleteDialog.SetActive(false);
			pages.DeleteDialog.AddComponent<MenuCloser>();
			pages.HintObj.SetActive(false);

			Build.Add<DrawBoundsLR>("Outline", menu);
		}

		/// <summary>The add-widget menu: the game filter, the list of widgets and the add button
		/// (AddWidget.SpawnSelectedPrefab); a cell is chosen with its WidgetCellView.OnSelected.</summary>
		static void BuildAddWidgetMenu(GameObject menu)
		{
			menu.AddComponent<MenuCloser>();
			AddWidget add = Build.Fill(menu.AddComponent<AddWidget>());
			add.WidgetFilterDropDown.onValueChanged.AddListener(add.OnWidgetFilterValueChange);
			WidgetScrollerController list = Build.Fill(menu.AddComponent<WidgetScrollerController>());
			list.widgetCellViewPrefab = Build.Prefab(null, () =>
			{
				WidgetCellView cell = Build.Add<WidgetCellView>("WidgetCell");
				cell.selectedColor = new Color(0f, 0.5f, 1f);
				cell.unSelectedColor = Color.white;
				return cell.gameObject;
			}).GetComponent<WidgetCellView>();
		}

		static readonly (string, Color)[] Presets =
		{
			("White", Color.white), ("Red", Color.red), ("Orange", new Color(1f, 0.5f, 0f)), ("Yellow", Color.yellow),
			("Green", Color.green), ("Blue", Color.blue), ("Grey", Color.grey), ("Black", Color.black),
		};

		/// <summary>The colour tray, hidden until a colour control opens it: the presets
		/// (PresetColourSelector.SelectColour) and the picker, whose colour changes reach the custom
		/// swatch (CustomColourSlector.ColourChanged, then SelectColour).</summary>
		static void BuildColourTray()
		{
			GameObject tray = Build.Object("ColourTray", null, false);
			ColourTrayPanel panel = tray.AddComponent<ColourTrayPanel>();
			tray.AddComponent<MenuCloser>();
			panel.colorPicker = Build.Object("Picker", tray.transform).AddComponent<uCPf.ColorPicker>();
			foreach ((string name, Color colour) in Presets)
				Button<PresetColourSelector>(name, tray.transform).gameObject.AddComponent<Image>().color = colour;
			Button<CustomColourSlector>("Custom", tray.transform).gameObject.AddComponent<Image>();
		}
	}
}
