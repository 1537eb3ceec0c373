/*
 * Holds one snapshot of dashboard telemetry as a value type. It has scalar readings for the car,
 * session, timing, controls, and per-wheel temperatures, wear and pressures. It also has three
 * per-driver arrays, each preceded by its byte length.
 */
namespace Shared
{
	/// <summary>
	/// The latest telemetry values, filled by the server messages (MessageUpdate) or a game fetcher.
	/// The field order is the order of UpdateDataMap and UpdateDataMapNet; CodeGen reflects over it.
	/// The _Size fields give their array's length in bytes.
	/// </summary>
	public struct UpdateData
	{
		public int MaxRPM;
		public float FuelCapacity;
		public int NumberOfCars;
		public int SessionType;
		public float SessionTimeLeft;
		public bool OutLap;
		/// <summary>
		/// CarModel and LapTimeCurrentS are strings, and in a default UpdateData they are null, not
		/// empty.
		/// </summary>
		public string CarModel;
		public int Rpm;
		public float MetersPerSecond;
		public int Gear;
		public float Fuel;
		public bool PitLimiterOn;
		public bool Headlights;
		public int DRS;
		public int DRSNum;
		public int PTP;
		public int PTPNum;
		public float BrakeBias;
		public string LapTimeCurrentS;
		public float lapTimeBest;
		public float lapTimePrevious;
		public float LapTimeCurrentF;
		public int CurrentSector;
		public float SplitTimePB;
		public float SplitTimeOptimal;
		public float SplitTimeSessionBest;
		public float Delta;
		public int TotalLaps;
		public int CompletedLaps;
		public int Position;
		public float PlayerDistanceIntoLap;
		public float Throttle;
		public float Brake;
		public float Clutch;
		public float Steering;
		public FlagType Flag;
		public float AmbientTemperature;
		public float TrackTemperature;
		public float OilTemp;
		public float WaterTemp;
		public float TyreTemp_FL;
		public float TyreTemp_FR;
		public float TyreTemp_RL;
		public float TyreTemp_RR;
		public float BrakeTemp_FL;
		public float BrakeTemp_FR;
		public float BrakeTemp_RL;
		public float BrakeTemp_RR;
		public float TyreWear_FL;
		public float TyreWear_FR;
		public float TyreWear_RL;
		public float TyreWear_RR;
		public float TyrePressure_FL;
		public float TyrePressure_FR;
		public float TyrePressure_RL;
		public float TyrePressure_RR;
		public float LitresPerLap;
		public float TimePerLitre;
		public float LitresLastLap;
		public float BatteryCharge;
		public float BatteryAllocation;
		public bool TCActive;
		public bool ABSActive;
		public float MaxTurboBoost;
		public float TurboBoost;
		/// <summary>
		/// This is a byte count, not an element count: 20 drivers give Driver_Deltas_Size 80, since
		/// each float is 4 bytes. Driver_CompletedLaps_Size likewise counts 4 per int.
		/// </summary>
		public int Driver_Deltas_Size;
		/// <summary>
		/// Assigning an UpdateData copies this array reference, not its elements, so both copies
		/// see any later change to the same array.
		/// </summary>
		public float[] Driver_Deltas;
		public int Driver_DistanceIntoLap_Size;
		public float[] Driver_DistanceIntoLap;
		public int Driver_CompletedLaps_Size;
		public int[] Driver_CompletedLaps;
	}
}
