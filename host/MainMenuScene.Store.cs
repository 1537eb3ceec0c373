// The MainMenu scene's store panel: the product list (StoreScrollerController with ItemCellView
// cells), the chosen product's description, and the widget compatibility screen (StoreGui's
// WidgetInfoScreen: the games list and, for the chosen game, its widgets), and the button that opens
// it. Buttons: buy is StoreGui.BuySelectedProduct, info is StoreGui.ShowInfoList, a cell's is its OnSelected.
using UnityEngine;

namespace Host
{
	public static partial class MainMenuScene
	{
		static readonly Color Selected = new Color(0.2f, 0.6f, 1f), Unselected = Color.white;

		static void BuildStore(Transform root)
		{
			StoreGui gui = Build.Add<StoreGui>("Store", root, false);
			gui.gameObject.AddComponent<MenuCloser>();
			Build.Object("StoreButton", root).AddComponent<MenuEnabler>().MenuObject = gui.gameObject;

			StoreScrollerController items = Build.Add<StoreScrollerController>("Items", gui.transform);
			items.itemCellViewPrefab = Build.Prefab(null, () =>
			{
				ItemCellView cell = Build.Add<ItemCellView>("ItemCellView");
				cell.selectedColor = Selected;
				cell.unSelectedColor = Unselected;
				return cell.gameObject;
			}).GetComponent<ItemCellView>();

			GameObject info = gui.WidgetInfoScreen;
			info.SetActive(false);
			info.AddComponent<MenuCloser>();
			WidgetCompatibilityScrollerController widgets = Build.Add<WidgetCompatibilityScrollerController>("Widgets", info.transform);
			widgets.itemCellViewPrefab = Build.Prefab(null, () => Build.Add<WidgetCompatibilityItemCellView>("WidgetCellView").gameObject)
				.GetComponent<WidgetCompatibilityItemCellView>();
			GameObject games = Build.Object("Games", info.transform);
			GameScrollerController gameList = games.AddComponent<GameScrollerController>();
			gameList.WidgetScrollerRef = widgets.gameObject;
			Build.Fill(gameList).itemCellViewPrefab = Build.Prefab(null, () =>
			{
				GameItemCellView cell = Build.Add<GameItemCellView>("GameCellView");
				cell.selectedColor = Selected;
				cell.unSelectedColor = Unselected;
				return cell.gameObject;
			}).GetComponent<GameItemCellView>();
		}
	}
}
