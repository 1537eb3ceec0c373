using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectionSelecter : MonoBehaviour {
	public SelectionDropDown SelectionDropdown;

	class WidgetInfo
	{
		public string Name;
		public int SceneIndex;
		public bool Selected;
	}

	private static List<WidgetInfo> WidgetInfoList;
	private static SelectionSelecter selectionRef;
	private bool bValueIsUpdating=false;

	// Use this for initialization
	void OnEnable () {
		selectionRef = this;
		UpdateSelectionDropdown();
	}
	
	// Update is called once per frame
	void Update () {

		if (DuplicateWidget.bHasCopied)
		{
			SelectionDropdown.interactable = false;
		}
		else
		{
			SelectionDropdown.interactable = true;
		}

	}

	/// <summary>
	/// Rebuilds the dropdown from every object tagged "Widget", sorted by name, with "None" and "Root" first.
	/// Returns early while a value is being set so a value-change callback cannot rebuild the list
	/// mid-update.
	/// </summary>
	public static void UpdateSelectionDropdown()
	{
		if (selectionRef.bValueIsUpdating)
		{
			return;
		}

		selectionRef.SelectionDropdown.ClearOptions();

		WidgetInfoList = new List<WidgetInfo>();

		GameObject[] widgets = GameObject.FindGameObjectsWithTag("Widget");
		for (int i = 0; i < widgets.Length; ++i)
		{
			GameObject g = widgets[i];
			bool bSelected = false;
			if (g == EditMenuController.currSelectedItem)
			{
				bSelected = true;
			}
			// Duplicate names get a numeric suffix in sorted order, e.g. three "Gauge" widgets
			// show as "Gauge", "Gauge_1", "Gauge_2".
			string ItemName = g.name.Replace("(Clone)", string.Empty);
			WidgetInfo info = new WidgetInfo { Name = ItemName, SceneIndex = i, Selected = bSelected };
			WidgetInfoList.Add(info);
		}

		WidgetInfoList.Sort((w1, w2) => w1.Name.CompareTo(w2.Name));
		WidgetInfoList.Insert(0, new WidgetInfo { Name = "Root", SceneIndex = -1, Selected = EditMenuController.currSelectedItem == DashScene.Root });

		List<string> namesList = new List<string>() { "None" };

		int index = 0;

		string prevString = string.Empty;
		int nameIndex = 0;
		int increment = 0;
		foreach (WidgetInfo w in WidgetInfoList)
		{
			if (w.Name == prevString)
			{
				++increment;
				namesList.Add(w.Name + "_" + increment.ToString());
			}
			else
			{
				increment = 0;
				namesList.Add(w.Name);
			}

			if (w.Selected)
			{
				index = nameIndex + 1; // add one to account for the "None" option at the beginning of the list
			}

			prevString = w.Name;
			++nameIndex;
		}
		
		selectionRef.SelectionDropdown.AddOptions(namesList);
		// Setting value raises OnValueChange, so the flag stops that callback from deselecting and
		// reselecting the widget.
		selectionRef.bValueIsUpdating = true;
		selectionRef.SelectionDropdown.value = index;
		selectionRef.bValueIsUpdating = false;
	}

	public void OnValueChange(int value)
	{
		if (bValueIsUpdating)
		{
			return;
		}
		bValueIsUpdating = true;

		EditMenuController.DeselectSelectedItem();

		if (value == 1) // it's the root
		{
			EditMenuController.SetSelectedItem(DashScene.Root);
		}
		if (value > 1)
		{
			// The dropdown index maps through the sorted list back to the original
			// FindGameObjectsWithTag order. That order must not change between the rebuild and
			// this lookup.
			int sceneIndex = WidgetInfoList[value - 1].SceneIndex;

			GameObject[] widgets = GameObject.FindGameObjectsWithTag("Widget");

			GameObject g = widgets[sceneIndex];
			g.GetComponent<WidgetSelector>().SelectForEdit();
		}

		bValueIsUpdating = false;
	}
}
