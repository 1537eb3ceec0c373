/*
 * Stores one favourite dashboard per car model in a per-game ES2 file under the user folder, as a
 * filename tag and a built-in flag tag keyed by the car model. Reading DataAccessor.CarModel here
 * also flags that field for syncing.
 */
using UnityEngine;

public class FavoriteFileHelper : MonoBehaviour
{
    private const string FilePath = "/User/";
    public FavoriteFileHelper()
    {
    }

	/// <summary>
	/// Returns "None" when the file is missing or has no tag for this car.
	/// </summary>
	public static string GetCurrentFav()
	{
		var favPath = string.Concat(Application.persistentDataPath, FilePath, Global.RunningGame, ".fav");
		if (!ES2.Exists(favPath))
		{
			return "None";
		}
		var data = ES2Reader.Create(favPath);
		var dashModel = DataAccessor.CarModel;
		if (data.TagExists(dashModel + "_dash"))
		{
			var dashFile = data.Read<string>(dashModel + "_dash");
			data.Dispose();
			return dashFile;
		}
		data.Dispose();
		return "None";
	}

    public static void LoadFavDash()
    {
        var favPath = string.Concat(Application.persistentDataPath, FilePath, Global.RunningGame, ".fav");
        if (!ES2.Exists(favPath))
        {
            return;
        }
        var data = ES2Reader.Create(favPath);
        var dashModel = DataAccessor.CarModel;
        var hasFav = data.TagExists(dashModel + "_dash");
        if (hasFav)
        {
            var dashFile = data.Read<string>(dashModel + "_dash");
            var builtIn = data.Read<bool>(dashModel + "_builtin");
            data.Dispose();
            ContextController.LoadDashboard(dashFile, builtIn);
        }
        else
        {
            data.Dispose();
        }
    }

	public static void SetDashAsFavorite()
	{
		var favPath = Application.persistentDataPath + FilePath + Global.RunningGame + ".fav";
		var data = ES2Writer.Create(favPath);
		var dashModel = DataAccessor.CarModel;
		// Records the dashboard currently held by SaveLoadLayout against the current car; the
		// writes take effect at Save.
		data.Write(SaveLoadLayout.DashboardFilename, dashModel + "_dash");
		data.Write(SaveLoadLayout.bBuiltInDashboard, dashModel + "_builtin");
		data.Save();
		data.Dispose();
	}

	public static void ClearCarFavorite()
	{
		var favPath = Application.persistentDataPath + FilePath + Global.RunningGame + ".fav";
		var data = ES2Writer.Create(favPath);
		var dashModel = DataAccessor.CarModel;
        // Removes only this car's two tags; other cars' favourites in the same file remain.
        data.Delete(dashModel + "_dash");
		data.Delete(dashModel + "_builtin");
		data.Save();
		data.Dispose();
	}
}
