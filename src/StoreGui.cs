/*
 * Drives the store screen. It shows a description text, opens the widget info panel, buys the
 * product whose ID the store list last selected, and asks the store list to reload.
 */
using UnityEngine;


public class StoreGui : MonoBehaviour
{
	#region public
	public GameObject WidgetInfoScreen;
	public UnityEngine.UI.Text descriptionText;

	#endregion

	#region private
	public string SelectedItemID = string.Empty;
	#endregion



	void Start()
	{
		SetDescription ("Free game readers will run in limited data mode updating only RPM, Speed and Gear.\r\n" 
			+ "Purchase unlock to access full data for game set.");
	}

	public void SetDescription(string desc)
	{
		// Every description gets the info-button hint appended on a new line.
		descriptionText.text = desc + System.Environment.NewLine + "Press the info(i) button to review widget compatibility";
	}


	public void BuySelectedProduct()
	{
		// Nothing is bought until a product has been selected.
		if (SelectedItemID == string.Empty) return;

		Main.Store.PurchaseProduct (SelectedItemID);
	}


	public void ShowInfoList()
	{
		WidgetInfoScreen.SetActive (true);
	}

	public void RefreshItemList()
	{
		FindObjectOfType<StoreScrollerController> ().LoadScrollList ();
	}

	#region DEBUG


	public void ClearPurchaseDataDebug()
	{
		// Deletes the purchasing folder and everything inside it.
		System.IO.Directory.Delete (System.IO.Path.Combine (Application.persistentDataPath, "Unity/UnityPurchasing"), true);
	}

	#endregion
}
