/*
 * Polls the running game and car model every frame and, on any change, either loads the favourite
 * dashboard and default values or resets the shift point. It also swaps the scene at index 1 for
 * the dashboard editor or a named scene.
 */
using UnityEngine;

public class ContextController : MonoBehaviour {
    private Shared.GameType LastRunningGame;
    private string CarModel;

    public static void LoadDashboard(string dashName, bool bBuiltIn)
    {
        string currDash = SaveLoadLayout.DashboardFilename;
        bool currBuilt = SaveLoadLayout.bBuiltInDashboard;

        // Asking for the dashboard that is already selected returns at once, so the scene is not
        // reloaded.
        if (currDash == dashName && currBuilt == bBuiltIn)
        {
            return;
        }

        SaveLoadLayout.DashboardFilename = dashName;
        SaveLoadLayout.bBuiltInDashboard = bBuiltIn;

        // The new name and flag are set before LayoutExists, which takes no arguments, is called;
        // on failure both are restored so the current dashboard stays selected.
        if (!SaveLoadLayout.LayoutExists())
        {
            Main.Log("AutoLoad dashboard \"" + dashName + "\" failed.");
            SaveLoadLayout.DashboardFilename = currDash;
            SaveLoadLayout.bBuiltInDashboard = currBuilt;
            return;
        }
        // Unload the current scene
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(UnityEngine.SceneManagement.SceneManager.GetSceneAt(1).name);
        UnityEngine.SceneManagement.SceneManager.LoadScene("DashboardEditor", UnityEngine.SceneManagement.LoadSceneMode.Additive);
    }

    public void LoadScene(string Scene)
    {
        UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(UnityEngine.SceneManagement.SceneManager.GetSceneAt(1).name);
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scene, UnityEngine.SceneManagement.LoadSceneMode.Additive);
    }

    void Update()
    {
        if (Global.RunningGame != LastRunningGame || DataAccessor.CarModel != CarModel)
        {
            LastRunningGame = Global.RunningGame;
            CarModel = DataAccessor.CarModel;
            if (LastRunningGame == Shared.GameType.None)
            {
                DefaultsHelper.ResetShiftPoint();
            }
            else if (CarModel != string.Empty && CarModel != null)
            {

                // This branch runs only with a game running and a non-empty car model; a game
                // whose model is still null or empty falls to the reset branch below.
                FavoriteFileHelper.LoadFavDash();
                DefaultsHelper.LoadDefaultValues();
            }
            else
            {
                DefaultsHelper.ResetShiftPoint();
            }
        }
    }
}
