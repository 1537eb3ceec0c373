using UnityEngine;

public class DefaultsHelper : MonoBehaviour
{
	//Call this function to update RPM shift points/leds. Useful for backups and after the car has been changed
	private static void UpdateEverything()
	{
		var shiftPoint = FindObjectOfType<RPMShiftPointGlobal>();
		if (shiftPoint)
		{
			shiftPoint.Init();
		}

		DashboardSettings.UpdateShiftPointDependencies();
	}

	//Loads the shift point from cache
	public static void ResetShiftPoint()
	{
		// A cached shift point of zero or less means none was loaded, so nothing changes.
		if (DashboardSettings.LoadedRPMShiftPoint > 0)
		{
			DashboardSettings.RPMShiftPoint = DashboardSettings.LoadedRPMShiftPoint;
			UpdateEverything();
		}
	}

	//When new car is apparent, load defaults to save time
	public static void LoadDefaultValues()
	{
		if (DashboardSettings.LoadedRPMShiftPoint > 0)
		{
			DashboardSettings.RPMShiftPoint = DashboardSettings.LoadedRPMShiftPoint;
		}
		else
		{
			DashboardSettings.RPMShiftPoint = DashboardSettings.DefaultRPMShiftPoint;
		}

		var carModel = DataAccessor.CarModel;
		if (carModel == string.Empty || carModel == null)
		{
			return;
		}
		// Defaults are read from a Resources asset per running game, with one "<model>_RPM" tag
		// per car.
		var defPath = string.Concat("/Defaults/", Global.RunningGame, ".def.bytes");
		var resourceSettings =
			new ES2Settings { saveLocation = ES2Settings.SaveLocation.Resources};

		if (!ES2.Exists(defPath, resourceSettings))
		{
			return;
		}

		//load defaults from file
		var reader = ES2Reader.Create(defPath, resourceSettings);

		if (reader.TagExists(carModel + "_RPM"))
		{
			DashboardSettings.RPMShiftPoint = reader.Read<float>(carModel + "_RPM");
		}

		// The reader is disposed only on this path; the earlier returns happen before it is
		// created.
		UpdateEverything();
		reader.Dispose();
	}
}
