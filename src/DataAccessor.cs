/*
 * Tracks which telemetry fields the dashboard actually reads and sends that set to the server.
 * Every property getter sets its flag in uDataMap, then returns the matching value from
 * Client.m_updateData, so reading a value is also what requests it. SyncDataMap compares the flags
 * with the set last sent. Only when they differ does it stamp a new version, send the map through
 * Main.m_Client and hand it to MessageUpdate. InitDataAccessor sets both maps up for the first
 * comparison, and ClearMap followed by a round of reads rebuilds the requested set from scratch.
 */
using Lidgren.Network;
using Shared;
using UnityEngine;

public static class DataAccessor
{
	/// <summary>
	/// Resets both the current and the last-synced maps, so a later sync compares against an empty
	/// set; the version counter is left as it is.
	/// </summary>
	public static void InitDataAccessor()
	{
		uDataMap = default(UpdateDataMap);
		uDataMapLastSync = default(UpdateDataMap);
	}

	/// <summary>
	/// Drops every flag but keeps the last-synced map, so the next SyncDataMap reflects only the
	/// fields read after this call.
	/// </summary>
	public static void ClearMap() => uDataMap = default(UpdateDataMap);

	public static void SyncDataMap()
	{
		// Unchanged flags mean no message and no version bump, so repeated calls with the same set
		// cost only this comparison.
		if (uDataMapLastSync.Equals(uDataMap))
		{
			return;
		}

		// The byte version wraps explicitly: 254 becomes 255, then 255 becomes 0 rather than
		// overflowing. Since it starts at 0, the first sync sends version 1.
		if (version == byte.MaxValue)
		{
			version = 0;
		}
		else
		{
			version++;
		}

		// The version is written into the live map before that map is recorded as last synced, so
		// both carry the same stamp for the next comparison.
		uDataMap.Version = version;
		uDataMapLastSync = uDataMap;

		var msg = Main.m_Client.CreateMessage();
		// The message is built from the last-synced map, which at this point holds the same flags
		// and version as uDataMap.
		UpdateDataMapNet.WriteMessage(ref msg, ref uDataMapLastSync);

		Main.m_Client.SendMessage(ref msg);
		MessageUpdate.UdataMap = uDataMapLastSync;

		Debug.Log("Synced data map");
	}

	/// <summary>
	/// Pattern for every getter below: set the flag, then read. The flag stays set until ClearMap
	/// or InitDataAccessor, even if the caller never reads the field again. The value returned is
	/// whatever Client.m_updateData currently holds; setting the flag does not refresh it.
	/// </summary>
	public static int MaxRPM { get { uDataMap.MaxRPM = true; return Client.m_updateData.MaxRPM; } }
	public static float FuelCapacity { get { uDataMap.FuelCapacity = true; return Client.m_updateData.FuelCapacity; } }
	public static int NumberOfCars { get { uDataMap.NumberOfCars = true; return Client.m_updateData.NumberOfCars; } }
	/// <summary>
	/// Non-display code reading this, such as the standings parser, also flags it.
	/// </summary>
	public static int SessionType { get { uDataMap.SessionType = true; return Client.m_updateData.SessionType; } }
	public static float SessionTimeLeft { get { uDataMap.SessionTimeLeft = true; return Client.m_updateData.SessionTimeLeft; } }
	public static bool OutLap { get { uDataMap.OutLap = true; return Client.m_updateData.OutLap; } }
	/// <summary>
	/// The defaults and favourites helpers read this too, so running either flags the car model
	/// even when no widget shows it.
	/// </summary>
	public static string CarModel { get { uDataMap.CarModel = true; return Client.m_updateData.CarModel; } }
	public static int Rpm { get { uDataMap.Rpm = true; return Client.m_updateData.Rpm; } }
	public static float MetersPerSecond { get { uDataMap.MetersPerSecond = true; return Client.m_updateData.MetersPerSecond; } }
	public static int Gear { get { uDataMap.Gear = true; return Client.m_updateData.Gear; } }
	public static float Fuel { get { uDataMap.Fuel = true; return Client.m_updateData.Fuel; } }
	public static bool PitLimiterOn { get { uDataMap.PitLimiterOn = true; return Client.m_updateData.PitLimiterOn; } }
	public static bool Headlights { get { uDataMap.Headlights = true; return Client.m_updateData.Headlights; } }
	public static int DRS { get { uDataMap.DRS = true; return Client.m_updateData.DRS; } }
	public static int DRSNum { get { uDataMap.DRSNum = true; return Client.m_updateData.DRSNum; } }
	public static int PTP { get { uDataMap.PTP = true; return Client.m_updateData.PTP; } }
	public static int PTPNum { get { uDataMap.PTPNum = true; return Client.m_updateData.PTPNum; } }
	public static float BrakeBias { get { uDataMap.BrakeBias = true; return Client.m_updateData.BrakeBias; } }
	/// <summary>
	/// The current lap time exists as both a string and a float with separate flags; reading one
	/// does not request the other.
	/// </summary>
	public static string LapTimeCurrentS { get { uDataMap.LapTimeCurrentS = true; return Client.m_updateData.LapTimeCurrentS; } }
	public static float lapTimeBest { get { uDataMap.lapTimeBest = true; return Client.m_updateData.lapTimeBest; } }
	public static float lapTimePrevious { get { uDataMap.lapTimePrevious = true; return Client.m_updateData.lapTimePrevious; } }
	public static float LapTimeCurrentF { get { uDataMap.LapTimeCurrentF = true; return Client.m_updateData.LapTimeCurrentF; } }
	public static int CurrentSector { get { uDataMap.CurrentSector = true; return Client.m_updateData.CurrentSector; } }
	public static float SplitTimePB { get { uDataMap.SplitTimePB = true; return Client.m_updateData.SplitTimePB; } }
	public static float SplitTimeOptimal { get { uDataMap.SplitTimeOptimal = true; return Client.m_updateData.SplitTimeOptimal; } }
	public static float SplitTimeSessionBest { get { uDataMap.SplitTimeSessionBest = true; return Client.m_updateData.SplitTimeSessionBest; } }
	public static float Delta { get { uDataMap.Delta = true; return Client.m_updateData.Delta; } }
	public static int TotalLaps { get { uDataMap.TotalLaps = true; return Client.m_updateData.TotalLaps; } }
	public static int CompletedLaps { get { uDataMap.CompletedLaps = true; return Client.m_updateData.CompletedLaps; } }
	public static int Position { get { uDataMap.Position = true; return Client.m_updateData.Position; } }
	public static float PlayerDistanceIntoLap { get { uDataMap.PlayerDistanceIntoLap = true; return Client.m_updateData.PlayerDistanceIntoLap; } }
	public static float Throttle { get { uDataMap.Throttle = true; return Client.m_updateData.Throttle; } }
	public static float Brake { get { uDataMap.Brake = true; return Client.m_updateData.Brake; } }
	public static float Clutch { get { uDataMap.Clutch = true; return Client.m_updateData.Clutch; } }
	public static float Steering { get { uDataMap.Steering = true; return Client.m_updateData.Steering; } }
	public static FlagType Flag { get { uDataMap.Flag = true; return Client.m_updateData.Flag; } }
	public static float AmbientTemperature { get { uDataMap.AmbientTemperature = true; return Client.m_updateData.AmbientTemperature; } }
	public static float TrackTemperature { get { uDataMap.TrackTemperature = true; return Client.m_updateData.TrackTemperature; } }
	public static float OilTemp { get { uDataMap.OilTemp = true; return Client.m_updateData.OilTemp; } }
	public static float WaterTemp { get { uDataMap.WaterTemp = true; return Client.m_updateData.WaterTemp; } }
	public static float TyreTemp_FL { get { uDataMap.TyreTemp_FL = true; return Client.m_updateData.TyreTemp_FL; } }
	public static float TyreTemp_FR { get { uDataMap.TyreTemp_FR = true; return Client.m_updateData.TyreTemp_FR; } }
	public static float TyreTemp_RL { get { uDataMap.TyreTemp_RL = true; return Client.m_updateData.TyreTemp_RL; } }
	public static float TyreTemp_RR { get { uDataMap.TyreTemp_RR = true; return Client.m_updateData.TyreTemp_RR; } }
	public static float BrakeTemp_FL { get { uDataMap.BrakeTemp_FL = true; return Client.m_updateData.BrakeTemp_FL; } }
	public static float BrakeTemp_FR { get { uDataMap.BrakeTemp_FR = true; return Client.m_updateData.BrakeTemp_FR; } }
	public static float BrakeTemp_RL { get { uDataMap.BrakeTemp_RL = true; return Client.m_updateData.BrakeTemp_RL; } }
	public static float BrakeTemp_RR { get { uDataMap.BrakeTemp_RR = true; return Client.m_updateData.BrakeTemp_RR; } }
	public static float TyreWear_FL { get { uDataMap.TyreWear_FL = true; return Client.m_updateData.TyreWear_FL; } }
	public static float TyreWear_FR { get { uDataMap.TyreWear_FR = true; return Client.m_updateData.TyreWear_FR; } }
	public static float TyreWear_RL { get { uDataMap.TyreWear_RL = true; return Client.m_updateData.TyreWear_RL; } }
	public static float TyreWear_RR { get { uDataMap.TyreWear_RR = true; return Client.m_updateData.TyreWear_RR; } }
	public static float TyrePressure_FL { get { uDataMap.TyrePressure_FL = true; return Client.m_updateData.TyrePressure_FL; } }
	public static float TyrePressure_FR { get { uDataMap.TyrePressure_FR = true; return Client.m_updateData.TyrePressure_FR; } }
	public static float TyrePressure_RL { get { uDataMap.TyrePressure_RL = true; return Client.m_updateData.TyrePressure_RL; } }
	public static float TyrePressure_RR { get { uDataMap.TyrePressure_RR = true; return Client.m_updateData.TyrePressure_RR; } }
	public static float LitresPerLap { get { uDataMap.LitresPerLap = true; return Client.m_updateData.LitresPerLap; } }
	public static float TimePerLitre { get { uDataMap.TimePerLitre = true; return Client.m_updateData.TimePerLitre; } }
	public static float LitresLastLap { get { uDataMap.LitresLastLap = true; return Client.m_updateData.LitresLastLap; } }
	public static float BatteryCharge { get { uDataMap.BatteryCharge = true; return Client.m_updateData.BatteryCharge; } }
	public static float BatteryAllocation { get { uDataMap.BatteryAllocation = true; return Client.m_updateData.BatteryAllocation; } }
	public static bool TCActive { get { uDataMap.TCActive = true; return Client.m_updateData.TCActive; } }
	public static bool ABSActive { get { uDataMap.ABSActive = true; return Client.m_updateData.ABSActive; } }
	public static float MaxTurboBoost { get { uDataMap.MaxTurboBoost = true; return Client.m_updateData.MaxTurboBoost; } }
	public static float TurboBoost { get { uDataMap.TurboBoost = true; return Client.m_updateData.TurboBoost; } }
	/// <summary>
	/// Each driver array and its _Size value carry separate flags, so code that reads an array and
	/// also needs its size must read both getters to have both requested.
	/// </summary>
	public static int Driver_Deltas_Size { get { uDataMap.Driver_Deltas_Size = true; return Client.m_updateData.Driver_Deltas_Size; } } 
	public static float[] Driver_Deltas { get { uDataMap.Driver_Deltas = true; return Client.m_updateData.Driver_Deltas; } }
	public static int Driver_DistanceIntoLap_Size { get { uDataMap.Driver_DistanceIntoLap_Size = true; return Client.m_updateData.Driver_DistanceIntoLap_Size; } } 
	public static float[] Driver_DistanceIntoLap { get { uDataMap.Driver_DistanceIntoLap = true; return Client.m_updateData.Driver_DistanceIntoLap; } }
	public static int Driver_CompletedLaps_Size { get { uDataMap.Driver_CompletedLaps_Size = true; return Client.m_updateData.Driver_CompletedLaps_Size; } } 
	public static int[] Driver_CompletedLaps { get { uDataMap.Driver_CompletedLaps = true; return Client.m_updateData.Driver_CompletedLaps; } }

	/// <summary>
	/// Public so other code can read or reset the requested set directly; SyncDataMap decides
	/// whether anything changed by comparing it with uDataMapLastSync.
	/// </summary>
	public static UpdateDataMap uDataMap;
	/// <summary>
	/// Holds the set as last sent; only SyncDataMap and InitDataAccessor assign it.
	/// </summary>
	private static UpdateDataMap uDataMapLastSync;
	/// <summary>
	/// Version stamp for sent maps; it survives InitDataAccessor, so numbering continues across
	/// reinitialisation.
	/// </summary>
	private static byte version = 0;
}
