// The MainMenu scene's dashboard selection: a hidden panel with the list of dashboards (built-in and
// saved), its one-time hint and the button that opens it. A cell's OnSelected opens its dashboard,
// its OnDelete removes a saved one.
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class MainMenuScene
	{
		static void BuildSelection(Transform root)
		{
			GameObject cell = Build.Prefab(null, () =>
			{
				GameObject go = Build.Object("SelectionCell");
				SelectionCellView view = go.AddComponent<SelectionCellView>();
				view.selectionPanel = go.AddComponent<Image>();
				view.unSelectedColor = new Color(0.2f, 0.2f, 0.2f);
				view.selectedColor = new Color(0.2f, 0.5f, 1f);
				Build.Fill(view);
				return go;
			});

			GameObject panel = Build.Object("Selection", root, false);
			panel.AddComponent<MenuCloser>();
			panel.AddComponent<SelectionMenu>();
			Text hint = Build.Object("Hint", panel.transform, false).AddComponent<Text>();
			hint.text = "Tap a dashboard to open it";
			panel.AddComponent<SelectionHint>().HintText = hint;
			SelectionController list = panel.AddComponent<SelectionController>();
			list.myScroller = Build.Object("Scroller", panel.transform).AddComponent<EnhancedScroller>();
			list.selectionCellViewPrefab = cell.GetComponent<SelectionCellView>();

			Build.Object("SelectionButton", root).AddComponent<MenuEnabler>().MenuObject = panel;
		}
	}
}
