// The DashboardEditor scene's saving part: the globals reset before a layout loads, the save dialog
// (a name field, Save and Cancel), the "Saved" message, and the dashboard settings menu with two
// tabs: Text (global font and colour) and Car (the car, shift point, low-fuel warning, favourite).
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class DashboardScene
	{
		/// <summary>
		/// Wires the save dialog, saved message and dashboard settings menu onto objects already in
		/// the scene. GameObject.Find returns null when "SaveLoadLayout" or "EditMenuController" is
		/// missing, and the GetComponent call after it then throws.
		/// </summary>
		static void BuildSaving()
		{
			Build.Object("Defaults").AddComponent<Defaults>();

			SaveLoadLayout saver = GameObject.Find("SaveLoadLayout").GetComponent<SaveLoadLayout>();
			// The MenuCloser has to exist before the Cancel button is made, because Cancel's
			// listener is read back from it with GetComponent.
			saver.SaveDialog.AddComponent<MenuCloser>();
			Build.Object("Title", saver.SaveDialog.transform).AddComponent<Text>().text = "Dashboard name";
			Build.Object("Name", saver.SaveDialog.transform).AddComponent<InputField>();
			SavingButton(saver.SaveDialog, "Save", saver.SaveDialogButton);
			SavingButton(saver.SaveDialog, "Cancel", saver.SaveDialog.GetComponent<MenuCloser>().CloseMenu);

			// ParentObject, PanelImage and MessageText all live on SavedMessageObject or under it.
			SavedMessage message = saver.SavedMessageObject.AddComponent<SavedMessage>();
			message.ParentObject = saver.SavedMessageObject;
			message.PanelImage = saver.SavedMessageObject.AddComponent<Image>();
			message.MessageText = Build.Object("Message", saver.SavedMessageObject.transform).AddComponent<Text>();

			EditMenuController edit = GameObject.Find("EditMenuController").GetComponent<EditMenuController>();
			GameObject menu = edit.DashboardSettings_MenuObject;
			menu.AddComponent<MenuCloser>();
			SavingButton(menu, "Close", edit.CloseDashboardSettings);
			TabController tabs = menu.AddComponent<TabController>();
			ToggleGroup group = Build.Object("Tabs", menu.transform).AddComponent<ToggleGroup>();
			// The Text tab starts on and Car starts off. The button order must match the TabPanels
			// order below: Text first, Car second.
			tabs.TabButtons = new[] { SavingTab(group, "Text", true, tabs), SavingTab(group, "Car", false, tabs) };
			Transform text = Build.Object("TextPanel", menu.transform).transform;
			Transform car = Build.Object("CarPanel", menu.transform).transform;
			tabs.TabPanels = new[] { text.gameObject, car.gameObject };

			// FontDropdown and CarText are used straight after Build.Fill, so this code depends on
			// that call having set them.
			DashboardSettings settings = Build.Fill(menu.AddComponent<DashboardSettings>());
			// With worldPositionStays false, the dropdown keeps its local position, rotation and
			// scale under the Text panel.
			settings.FontDropdown.transform.SetParent(text, false);
			settings.FontDropdown.onValueChanged.AddListener(settings.ChangeFont);
			GameObject colour = Build.Object("TextColour", text);
			colour.AddComponent<Image>();
			// The name is null, so the button sits on the TextColour object itself and opens the
			// tray of the ColourWidget added here.
			SavingButton(colour, null, colour.AddComponent<ColourWidget>().OpenColourTray);

			settings.CarText.transform.SetParent(car, false);
			RPMShiftPointGlobal shift = Build.Add<RPMShiftPointGlobal>("ShiftPoint", car);
			// The slider and the text field drive the same shift point: the slider on every
			// change, the field only when editing ends.
			shift.RPMSliderControl.onValueChanged.AddListener(shift.SliderChange);
			shift.RPMInputControl.onEndEdit.AddListener(shift.OnEndEdit);
			SavingButton(shift.gameObject, "Default", shift.SetDefaultValue);
			settings.LowFuelPercent = Build.Add<PercentageInput>("LowFuel", car);
			settings.LowFuelPercent.PercentInputControl.onEndEdit.AddListener(settings.LowFuelPercent.OnEndEdit);
			SetFavorite favourite = Build.Add<SetFavorite>("Favourite", car);
			favourite.SetAsFavButton.onClick.AddListener(favourite.OnSetAsFavClick);
			favourite.ClearFavButton.onClick.AddListener(favourite.OnClearFavClick);
		}

		/// <summary>A button (on its own child, or on the object itself when name is null).</summary>
		static void SavingButton(GameObject parent, string name, UnityEngine.Events.UnityAction click)
		{
			// A null name puts the Button on parent itself; any other name makes a new child of
			// that name to hold it.
			GameObject go = name == null ? parent : Build.Object(name, parent.transform);
			go.AddComponent<Button>().onClick.AddListener(click);
		}

		static Toggle SavingTab(ToggleGroup group, string name, bool on, TabController tabs)
		{
			Toggle t = Build.Object(name, group.transform).AddComponent<Toggle>();
			t.group = group;
			// isOn is set before the listener is attached, so the start state does not call
			// UpdatePanels. The listener ignores the bool and always calls UpdatePanels.
			t.isOn = on;
			t.onValueChanged.AddListener(_ => tabs.UpdatePanels());
			return t;
		}
	}
}
