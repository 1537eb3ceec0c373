/*
 * Decodes one game telemetry datagram per call into the shared UpdateData, keeping the best lap,
 * the recorded session and track, and the last sector in fields between calls. ReadData always
 * fills a few basic values and fills the rest only in full data mode. It then hands both
 * UpdateData and the private WorkingData to Calculations.SessionData.ProcessData. The constructor
 * enables multicast and initialises WorkingData, and Dismiss resets session data and disables
 * multicast again.
 */
using System.Net.Sockets;
using Shared;
using Lidgren.Network;
using System.Timers;

public class CM_F12017_DataFetcher
{
    /// <summary>
    /// float.MaxValue marks that no best lap has been seen yet; any positive last lap time replaces
    /// it.
    /// </summary>
    float bestLap = float.MaxValue;
    /// <summary>
    /// Starts at -1 so that the first full-data packet, unless its session type is also -1,
    /// triggers the best-lap reset below.
    /// </summary>
    int recordedSession = -1;
    float recordedTrackNum = -1;

    int lastRecordedSector = -1;

    WorkingData workingData = new WorkingData();

    public CM_F12017_DataFetcher()
    {
        WifiAndroid.EnableMulticast();
        InitWorkingData.Init(ref workingData);
    }

    public void Dismiss(ref UpdateData updateData)
    {
        Calculations.SessionData.Reset(ref updateData, ref workingData);
        WifiAndroid.DisableMulticast();
    }

    public void ReadData(byte[] latestData, ref UpdateData updateData)
    {
		PacketReaders.CM_F12017_Packet data = DataFormatHelper.ByteArrayToStructure<PacketReaders.CM_F12017_Packet>(latestData);

        // Got no read so don't bother;
        if(data.m_time < 1)
        {
            // A session time under 1 counts as no live session: session data is cleared and
            // nothing else in updateData is touched.
            Calculations.SessionData.Reset(ref updateData, ref workingData);
            return;
        }

        // Minimum values
        updateData.Gear = (int)data.m_gear - 1;
        updateData.Rpm = (int)data.m_engineRate;
        updateData.MetersPerSecond = data.m_speed;
        updateData.MaxRPM = (int)data.m_max_rpm;
        updateData.CarModel = "F1_2017";

        // Without full data mode, only gear, RPM, speed, max RPM and car model are set.
        if (Main.bFullDataMode == false)
            return;

        updateData.NumberOfCars = data.m_num_cars;

        updateData.Position = (int)data.m_car_position;

        // Percent becomes a fraction, so 56 gives 0.56.
        updateData.BrakeBias = data.m_front_brake_bias / 100f;
        updateData.PitLimiterOn = data.m_pit_limiter_status == 1;

        //  0 = DRS device not available,
        //  1 = DRS device is available,
        //  2 = DRS is open
        if (data.m_drsAllowed == 0)
            updateData.DRS = 0;
        else if (data.m_drsAllowed == 1)
            updateData.DRS = 1;

        // An open DRS overrides the availability value with 2. Values of m_drsAllowed other than 0
        // or 1 leave DRS as it was.
        if (data.m_drs == 1)
            updateData.DRS = 2;

        if (data.m_vehicleFIAFlags == 3)
            updateData.Flag = FlagType.Yellow;
        else if (data.m_vehicleFIAFlags == 2)
            updateData.Flag = FlagType.Blue;
        else
            updateData.Flag = FlagType.None;

        // Minimum values
        updateData.CarModel = "F1_2017";

        // -1 = unknown
        //  0 = N/A,
        //  1 = Practice,
        //  2 = Qualifying,
        //  3 = Race,

        if (data.m_sessionType == 0)
            updateData.SessionType = -1;
        else if(data.m_sessionType == 1)
            updateData.SessionType = 0;
        else if(data.m_sessionType == 2)
            updateData.SessionType = 1;
        else if(data.m_sessionType == 3)
            updateData.SessionType = 2;

        // Session types shift down by one (1 becomes 0, 3 becomes 2), 0 becomes -1, and any other
        // value keeps the previous SessionType. Total laps are reported only for type 3, and 0
        // otherwise.
        if(data.m_sessionType == 3)
            updateData.TotalLaps = (int)data.m_total_laps;
        else
            updateData.TotalLaps = 0;

        updateData.CurrentSector = (int)data.m_sector;

        updateData.CompletedLaps = (int)data.m_lap;
        // Fraction of the lap covered: 2500 m into a 5000 m track gives 0.5.
        updateData.PlayerDistanceIntoLap = data.m_lapDistance / data.m_track_size;
        
        updateData.LapTimeCurrentF = data.m_lapTime;
        updateData.lapTimePrevious = data.m_last_lap_time;

        updateData.SessionTimeLeft = data.m_session_time_left;

        // Best lap restarts when there is no last lap time, when the session type or track differs
        // from the recorded one, or when total distance is not positive. The recorded session and
        // track are updated at the same time.
        if (data.m_last_lap_time == 0 ||
            recordedSession != data.m_sessionType ||
            data.m_totalDistance <= 0 ||
            recordedTrackNum != data.m_track_number)
        {
            recordedSession = (int)data.m_sessionType;
            recordedTrackNum = data.m_track_number;
            bestLap = float.MaxValue;
            updateData.lapTimeBest = 0;
        }

        // Looks like in CM the value stored in m_last_lap_time is the last bestLap, not actually the last recorded lap time
        if (data.m_last_lap_time > 0 && data.m_last_lap_time < bestLap)
        {
            bestLap = data.m_last_lap_time;
        }

        // While bestLap still holds float.MaxValue, lapTimeBest keeps its previous value, which
        // the reset above sets to 0.
        if (bestLap != float.MaxValue)
            updateData.lapTimeBest = bestLap;

        // Both values are divided by 0.75, so 30 in the tank is reported as 40.
        updateData.Fuel = data.m_fuel_in_tank / 0.75f;
        updateData.FuelCapacity = data.m_fuel_capacity / 0.75f;

        updateData.Steering = -data.m_steer;
        updateData.Throttle = data.m_throttle;
        updateData.Brake = data.m_brake;
        updateData.Clutch = data.m_clutch;

        updateData.WaterTemp = data.m_engine_temperature;

        // Source arrays are ordered RL, RR, FL, FR (indices 0 to 3). The tyre temperature and wear
        // blocks below use the same mapping.
        updateData.BrakeTemp_FL = data.m_brakes_temp[2];
        updateData.BrakeTemp_FR = data.m_brakes_temp[3];
        updateData.BrakeTemp_RL = data.m_brakes_temp[0];
        updateData.BrakeTemp_RR = data.m_brakes_temp[1];

        updateData.TyreTemp_FL = data.m_tyres_temperature[2];
        updateData.TyreTemp_FR = data.m_tyres_temperature[3];
        updateData.TyreTemp_RL = data.m_tyres_temperature[0];
        updateData.TyreTemp_RR = data.m_tyres_temperature[1];

        // Wear percent becomes the remaining fraction: 25 wear gives 0.75.
        updateData.TyreWear_FL = 1.0f - (data.m_tyres_wear[2] / 100f);
        updateData.TyreWear_FR = 1.0f - (data.m_tyres_wear[3] / 100f);
        updateData.TyreWear_RL = 1.0f - (data.m_tyres_wear[0] / 100f);
        updateData.TyreWear_RR = 1.0f - (data.m_tyres_wear[1] / 100f);

        int currentSector = (int)data.m_sector;
        // Runs once per sector change, and also on the first packet because lastRecordedSector
        // starts at -1. Entering sector 1 stores the sector 1 time at index 0, and entering 2
        // stores sector 1 plus sector 2 at index 1, so times are cumulative. Entering 0 stores the
        // finished lap time at index 2.
        if (lastRecordedSector != currentSector)
        {
            lastRecordedSector = currentSector;
            // we are one sector ahead so we need to record the previous one.
            // previous sector: 0 -> 2, 1 -> 0, 2 -> 1
            int prev = HelperFunctions.GetPreviousSectorIndex(currentSector);

            if (prev == 0)
                workingData.CurrentLapSectors[prev] = data.m_sector1_time;
            else if (prev == 1)
                workingData.CurrentLapSectors[prev] = (data.m_sector1_time + data.m_sector2_time);
            else if (prev == 2)
                workingData.CurrentLapSectors[prev] = data.m_last_lap_time;
        }

        workingData.TrackLength = data.m_track_size;
        workingData.DistanceIntoLapMeters = data.m_lapDistance;

        if (data.m_in_pits > 0)
            workingData.InPitLane = 1;
        else
            workingData.InPitLane = 0;

        updateData.PitLimiterOn = data.m_pit_limiter_status == 1;
        workingData.LapValid = data.m_currentLapInvalid == 0;

        // Must come last, after updateData and workingData are both filled from this packet.
        Calculations.SessionData.ProcessData(ref updateData, ref workingData);
    }
}
