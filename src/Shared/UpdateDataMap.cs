/*
 * Declares which UpdateData fields are wanted: a Version byte followed by 71 bool flags that pair
 * one to one with UpdateData's 71 fields.
 */
namespace Shared
{
	/// <summary>
	/// One flag per UpdateData field (same names, same order): the fields the dashboard reads, sent
	/// to the server so it sends only those. Compared by value, Version included (the default
	/// struct Equals does that).
	/// </summary>
	public struct UpdateDataMap
	{
		/// <summary>
		/// This is the only field with no UpdateData counterpart, so pairing by position is offset
		/// by one: UpdateData field 0, MaxRPM, matches map field 1.
		/// </summary>
		public byte Version;
		/// <summary>
		/// A default UpdateDataMap has Version 0 and every flag false, so no field is wanted until
		/// flags are set.
		/// </summary>
		public bool MaxRPM;
		public bool FuelCapacity;
		public bool NumberOfCars;
		public bool SessionType;
		public bool SessionTimeLeft;
		public bool OutLap;
		public bool CarModel;
		public bool Rpm;
		public bool MetersPerSecond;
		public bool Gear;
		public bool Fuel;
		public bool PitLimiterOn;
		public bool Headlights;
		public bool DRS;
		public bool DRSNum;
		public bool PTP;
		public bool PTPNum;
		public bool BrakeBias;
		public bool LapTimeCurrentS;
		public bool lapTimeBest;
		public bool lapTimePrevious;
		public bool LapTimeCurrentF;
		public bool CurrentSector;
		public bool SplitTimePB;
		public bool SplitTimeOptimal;
		public bool SplitTimeSessionBest;
		public bool Delta;
		public bool TotalLaps;
		public bool CompletedLaps;
		public bool Position;
		public bool PlayerDistanceIntoLap;
		public bool Throttle;
		public bool Brake;
		public bool Clutch;
		public bool Steering;
		public bool Flag;
		public bool AmbientTemperature;
		public bool TrackTemperature;
		public bool OilTemp;
		public bool WaterTemp;
		public bool TyreTemp_FL;
		public bool TyreTemp_FR;
		public bool TyreTemp_RL;
		public bool TyreTemp_RR;
		public bool BrakeTemp_FL;
		public bool BrakeTemp_FR;
		public bool BrakeTemp_RL;
		public bool BrakeTemp_RR;
		public bool TyreWear_FL;
		public bool TyreWear_FR;
		public bool TyreWear_RL;
		public bool TyreWear_RR;
		public bool TyrePressure_FL;
		public bool TyrePressure_FR;
		public bool TyrePressure_RL;
		public bool TyrePressure_RR;
		public bool LitresPerLap;
		public bool TimePerLitre;
		public bool LitresLastLap;
		public bool BatteryCharge;
		public bool BatteryAllocation;
		public bool TCActive;
		public bool ABSActive;
		public bool MaxTurboBoost;
		public bool TurboBoost;
		/// <summary>
		/// Each _Size field has a flag of its own, apart from its array's, so the two can be set
		/// independently. The count of 71 includes all six.
		/// </summary>
		public bool Driver_Deltas_Size;
		public bool Driver_Deltas;
		public bool Driver_DistanceIntoLap_Size;
		public bool Driver_DistanceIntoLap;
		public bool Driver_CompletedLaps_Size;
		public bool Driver_CompletedLaps;
	}
}
