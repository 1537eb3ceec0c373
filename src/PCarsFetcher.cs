/*
 * Decodes game UDP packets into UpdateData and the private WorkingData. ReadData picks the packet
 * type from the third byte. Telemetry packets fill driving, timing, flag, tyre and sector values
 * plus per-position driver arrays, then run Calculations.SessionData.ProcessData.
 * Participant-string packets only set the car model. The sector tracking and game states persist
 * across calls. Dismiss resets session data, disables multicast and nulls the driver arrays, so it
 * belongs at the end of this fetcher's use.
 */
using Shared;
using System.Collections.Generic;
using System.Net.Sockets;
using Lidgren.Network;
using System.Timers;

public class PCarsFetcher
{
    WorkingData workingData = new WorkingData();

    /// <summary>
    /// These arrays are indexed by race position minus one, not by participant order. They are
    /// assigned to UpdateData by reference, so later packets change what UpdateData sees.
    /// </summary>
    float[] DriverDistanceIntoLap;
    int[] DriverCompletedLaps;
    float[] DriverDeltas;

    /// <summary>
    /// Static port that Client binds its listener to for this game.
    /// </summary>
    public static int Port = 5606;

    public PacketReaders.GameState mGameState;
    public PacketReaders.SessionState mSessionState;
    public uint mRaceState;

    int lastRecordedSector = -1;

    /// <summary>
    /// Capacity of the driver arrays. The participant loop runs only for counts from 1 to 63.
    /// </summary>
    int STORED_PARTICIPANTS_MAX = 64;

    /// <summary>
    /// Set to -1 whenever the game is outside playing or paused.
    /// </summary>
    long currSession = -1;

    public PCarsFetcher()
    {
        DriverDistanceIntoLap = new float[STORED_PARTICIPANTS_MAX];
        DriverCompletedLaps = new int[STORED_PARTICIPANTS_MAX];
        DriverDeltas = new float[STORED_PARTICIPANTS_MAX];
        WifiAndroid.EnableMulticast();
        InitWorkingData.Init(ref workingData);
    }

    public void Dismiss(ref UpdateData updateData)
    {
        Calculations.SessionData.Reset(ref updateData, ref workingData);
        WifiAndroid.DisableMulticast();

        DriverDistanceIntoLap = null;
        DriverCompletedLaps = null;
        DriverDeltas = null;
    }

	public void ReadData(byte[] latestData, ref UpdateData updateData)
    {
		// The low two bits of byte 2 select the packet type: 0x05 gives 1.
		int partialPacketField = latestData[2];
		int partialPacketIndex = partialPacketField & 0x3;

        if (partialPacketIndex == (int)PacketReaders.eBasePacketType.PACKET_TYPE_TELEMETRY)
        {
			PacketReaders.sTelemetryData data = DataFormatHelper.ByteArrayToStructure<PacketReaders.sTelemetryData>(latestData);

			// The low three bits hold the game state, and the bits from 4 upward hold the session
			// state.
			mGameState = (PacketReaders.GameState)(data.sGameSessionState & 0x7);
			mSessionState = (PacketReaders.SessionState)(data.sGameSessionState >> 4);
			mRaceState = (data.sRaceStateFlags & 0x7);

			// Outside playing or paused, session data is reset and nothing else in updateData
			// changes.
			if (mGameState != PacketReaders.GameState.GAME_INGAME_PLAYING &&
				mGameState != PacketReaders.GameState.GAME_INGAME_PAUSED)
			{
                Calculations.SessionData.Reset(ref updateData, ref workingData);
                currSession = -1;
				return;
			}

			// The low four bits hold the gear, and 15 is reported as -1.
			updateData.Gear = data.sGearNumGears & 0xF;
			if (updateData.Gear == 15)
				updateData.Gear = -1;

			updateData.Rpm = (int)data.sRpm;
			updateData.MaxRPM = (int)data.sMaxRpm;
            updateData.MetersPerSecond = data.sSpeed;
            updateData.FuelCapacity = data.sFuelCapacity;

			// Basic mode stops here, with gear, RPM, max RPM, speed and fuel capacity set.
			if (Main.bFullDataMode == false)
				return;

			PacketReaders.sParticipantInfo playerInfo = new PacketReaders.sParticipantInfo();
			// A viewed index outside the participant range leaves a default record, so completed
			// laps and position then read as 0.
			if (data.sViewedParticipantIndex >= 0 && data.sViewedParticipantIndex < data.sNumParticipants &&
				data.sViewedParticipantIndex < data.sParticipantInfo.Length)
			{
				playerInfo = data.sParticipantInfo[data.sViewedParticipantIndex];
			}

			// more dials - interacts more with player
			updateData.Fuel					= data.sFuelLevel * data.sFuelCapacity;
			updateData.Headlights			= ((data.sCarFlags & (int)PacketReaders.CarFlags.CAR_HEADLIGHT) == (int)PacketReaders.CarFlags.CAR_HEADLIGHT);
			updateData.PitLimiterOn			= ((data.sCarFlags & (int)PacketReaders.CarFlags.CAR_PIT_LIMITER) != 0);				// sCarFlags & (1 << 3)
			// Byte inputs scale to 0 to 1, so 128 gives about 0.5. Steering is signed and divided
			// by 127.
			updateData.Throttle 			= data.sThrottle / 255f;
			updateData.Brake				= data.sBrake / 255f;
			updateData.Clutch 				= data.sClutch / 255f;
            updateData.Steering				= data.sSteering / 127f;

            updateData.LapTimeCurrentF		= data.sCurrentTime;
            updateData.lapTimePrevious 		= data.sLastLapTime;
            updateData.lapTimeBest		   = data.sBestLapTime;

            updateData.NumberOfCars         = data.sNumParticipants;
            updateData.TotalLaps			= data.sLapsInEvent;
			updateData.CompletedLaps		= (playerInfo.sLapsCompleted & 0x7F);
            updateData.Position             = (playerInfo.sRacePosition & 0x7F);

            // Session states other than these four keep the previous SessionType.
            switch (mSessionState)
            {
				case PacketReaders.SessionState.SESSION_INVALID:
                    updateData.SessionType = -1;
					break;
				case PacketReaders.SessionState.SESSION_PRACTICE:
                    updateData.SessionType = 0;
					break;
				case PacketReaders.SessionState.SESSION_QUALIFY:
                    updateData.SessionType = 1;
					break;
				case PacketReaders.SessionState.SESSION_RACE:
                    updateData.SessionType = 2;
					break;
            }

            updateData.SessionTimeLeft		= data.sEventTimeRemaining;
			

			PacketReaders.FlagColours fc = (PacketReaders.FlagColours)data.sHighestFlag;
            switch (fc)
            {
                case PacketReaders.FlagColours.FLAG_COLOUR_YELLOW:
                    updateData.Flag = FlagType.Yellow;
                break;
                case PacketReaders.FlagColours.FLAG_COLOUR_BLUE:
                    updateData.Flag = FlagType.Blue;
                break;
                case PacketReaders.FlagColours.FLAG_COLOUR_BLACK:
                    updateData.Flag = FlagType.Black;
                break;
                case PacketReaders.FlagColours.FLAG_COLOUR_WHITE:
                    updateData.Flag = FlagType.White;
                break;
                default:
                    updateData.Flag = FlagType.None;
                break;
            }

			// Wear bytes become a used fraction, and 1 minus it is what remains: 64 gives about
			// 0.75.
			float[] tyreWear = toFloatArray(data.sTyreWear, 255f);
			updateData.TyreWear_FL			= 1f - tyreWear[0];
			updateData.TyreWear_FR			= 1f - tyreWear[1];
			updateData.TyreWear_RL			= 1f - tyreWear[2];
			updateData.TyreWear_RR			= 1f - tyreWear[3];

            updateData.AmbientTemperature	= data.sAmbientTemperature;
            updateData.TrackTemperature		= data.sTrackTemperature;
            
            updateData.OilTemp				= data.sOilTempCelsius;
            updateData.WaterTemp			= data.sWaterTempCelsius;

			float[] tyreTemps = toFloatArray(data.sTyreTemp, 1f);
			updateData.TyreTemp_FL		= tyreTemps[0];
			updateData.TyreTemp_FR		= tyreTemps[1];
			updateData.TyreTemp_RL		= tyreTemps[2];
			updateData.TyreTemp_RR		= tyreTemps[3];

			float[] breakTemps = toFloatArray(data.sBrakeTempCelsius, 1f);
			updateData.BrakeTemp_FL		= breakTemps[0];
			updateData.BrakeTemp_FR		= breakTemps[1];
			updateData.BrakeTemp_RL		= breakTemps[2];
			updateData.BrakeTemp_RR		= breakTemps[3];

			// The low three bits hold a one-based sector, shifted here to zero-based. A raw 0
			// wraps the uint and reads as -1 after the cast, and no sector time is then stored.
			uint currentSector = (playerInfo.sSector & 0x7);
			currentSector -= 1;

			updateData.CurrentSector = (int)currentSector;
			// On a sector change, the previous sector's cumulative time is stored. Entering 1
			// stores sector 1, entering 2 stores sectors 1 and 2 together, and entering 0 stores
			// the last lap time at index 2.
			if (lastRecordedSector != updateData.CurrentSector)
			{
				lastRecordedSector = updateData.CurrentSector;
				// we are one sector ahead so we need to record the previous one.
				// previous sector: 0 -> 2, 1 -> 0, 2 -> 1
                int prev = HelperFunctions.GetPreviousSectorIndex(lastRecordedSector);

                if (prev == 0)
					workingData.CurrentLapSectors[prev] = data.sCurrentSector1Time;
                else if (prev == 1)
					workingData.CurrentLapSectors[prev] = (data.sCurrentSector1Time + data.sCurrentSector2Time);
                else if (prev == 2)
                    workingData.CurrentLapSectors[prev] = (data.sLastLapTime);
			}

			// A paused game keeps the values above but skips the driver arrays, lap validity, pit
			// state and ProcessData.
			if (mGameState != PacketReaders.GameState.GAME_INGAME_PLAYING)
			{
				return;
			}

			int participants = data.sNumParticipants;
			if (participants > 0 && participants < STORED_PARTICIPANTS_MAX &&
				participants <= data.sParticipantInfo.Length)
			{
				for (int i = 0; i < participants; i++)
				{
					if (mGameState != PacketReaders.GameState.GAME_INGAME_PLAYING)
					{
						return;
					}

					PacketReaders.sParticipantInfo info = data.sParticipantInfo[i];
					
					// Position 1 goes to index 0, and positions of 0 or above 64 are skipped. Only
					// the cars one place ahead of and behind the player get a split time; all
					// others get 0.
					int newPosition = info.sRacePosition & 0x7F;
					int index = newPosition - 1;
					if (index < 0 || index > DriverCompletedLaps.Length - 1)
						continue;

					
					DriverCompletedLaps[index]				= (info.sLapsCompleted & 0x7F);
                    // Fraction of the lap covered: 1200 m on a 4800 m track gives 0.25.
                    DriverDistanceIntoLap[index]			= info.sCurrentLapDistance / data.sTrackLength;

                    // Add data for deltas based on current position
                    if (newPosition == updateData.Position - 1)
                        DriverDeltas[index] = data.sSplitTimeAhead;
                    else if (newPosition == updateData.Position + 1)
                        DriverDeltas[index] = data.sSplitTimeBehind;
                    else
                        DriverDeltas[index] = 0;
				}

                // Each size is the participant count times 4, the byte size of that many 4-byte
                // entries. The arrays themselves keep all 64 slots.
                updateData.Driver_DistanceIntoLap_Size  = participants * 4;
				updateData.Driver_DistanceIntoLap       = DriverDistanceIntoLap;
                updateData.Driver_CompletedLaps_Size = participants * 4;
				updateData.Driver_CompletedLaps = DriverCompletedLaps;
				updateData.Driver_Deltas_Size = participants * 4;
				updateData.Driver_Deltas = DriverDeltas;
			}

			// Bit 3 of the race state flags, when set, marks the lap as invalid.
			workingData.LapValid = !((((data.sRaceStateFlags >> 3) & 0x1) == 1));

			// Any pit mode other than none counts as being in the pit lane.
			PacketReaders.PitMode pitMode = (PacketReaders.PitMode)(data.sPitModeSchedule & 0x7);
			if (pitMode == PacketReaders.PitMode.PIT_MODE_NONE)
				workingData.InPitLane = 0;
			else
				workingData.InPitLane = 1;
			
			// When distance or track length is not positive, the previous packet's fraction is
			// kept.
			if (playerInfo.sCurrentLapDistance > 0 && data.sTrackLength > 0)
			{
				workingData.DistanceIntoLap = playerInfo.sCurrentLapDistance / data.sTrackLength;
			}

			workingData.TrackLength = data.sTrackLength;
            
			Calculations.SessionData.ProcessData(ref updateData, ref workingData);
		}
		else if (partialPacketIndex == (int)PacketReaders.eBasePacketType.PACKET_TYPE_PARTICIPANT)
		{
			PacketReaders.sParticipantInfoStrings data = DataFormatHelper.ByteArrayToStructure<PacketReaders.sParticipantInfoStrings>(latestData);

			// Participant-string packets supply only the car model.
			updateData.CarModel = data.sCarName;
		}
	}
	
	/// <summary>
	/// Returns a new array with each element divided by factor. The overload below does the same
	/// for short values.
	/// </summary>
	static float[] toFloatArray(byte[] byteArray, float factor)
	{
		List<float> floats = new List<float>();
		foreach(byte iByte in byteArray)
		{
			floats.Add((float)iByte / factor);
		}
		
		return floats.ToArray();
	}

	static float[] toFloatArray(short[] shortArray, float factor)
	{
		List<float> floats = new List<float>();
		foreach(short iShort in shortArray)
		{
			floats.Add((float)iShort / factor);
		}
		
		return floats.ToArray();
	}
}
