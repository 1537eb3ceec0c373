/*
 * Shows the current favourite dashboard and sets or clears it through FavoriteFileHelper. Each
 * frame the set button is usable only with a saved layout, a running game and a known car;
 * otherwise the label reads None. The clear button is usable only while a real name is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetFavorite : MonoBehaviour {

	public Text DashText;

	public Button SetAsFavButton;
	public Button ClearFavButton;

	void OnEnable()
	{
		DashText.text = FavoriteFileHelper.GetCurrentFav();
	}

	void Update()
	{
		if (SaveLoadLayout.DashboardFilename == string.Empty || Global.RunningGame == Shared.GameType.None || DataAccessor.CarModel == string.Empty)
		{
			SetAsFavButton.interactable = false;
			DashText.text = "None";
		}
		else 
		{
			SetAsFavButton.interactable = true;
		}

		if (DashText.text == string.Empty || DashText.text == "None")
		{
			ClearFavButton.interactable = false;
		}
		else
		{
			ClearFavButton.interactable = true;
		}

	}


	public void OnSetAsFavClick()
	{
		FavoriteFileHelper.SetDashAsFavorite();
		DashText.text = FavoriteFileHelper.GetCurrentFav();
	}

	public void OnClearFavClick()
	{
		FavoriteFileHelper.ClearCarFavorite();
		DashText.text = FavoriteFileHelper.GetCurrentFav();
	}
}
