/*
 * Maps the binary UDP telemetry packets of four racing games onto sequential structs, so the
 * interop marshaller can turn a received byte array into fields and back. Fixed-length arrays and
 * strings use ByValArray or ByValTStr with a SizeConst, which gives each struct the exact byte
 * size in its summary. Structs with Pack = 1 have no padding; the others rely on natural
 * alignment. Changing a field's type, order or SizeConst moves every later offset and breaks the
 * match with the packet.
 */
using System.Runtime.InteropServices;

// The games' UDP telemetry packets, laid out byte for byte as they arrive (little-endian), for
// DataFormatHelper to copy in and out.
namespace PacketReaders
{
	// *** Assetto Corsa remote telemetry (UDP 9996) ***

	/// <summary>
	/// 12 bytes. operationId: 0 handshake, 1 subscribe to updates, 2 subscribe to lap events, 3 dismiss.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct handshake
	{
		/// <summary>
		/// Three 4-byte ints follow one another without gaps, so the 12 bytes need no Pack setting.
		/// </summary>
		public int identifier;
		public int version;
		public int operationId;
	}

	/// <summary>
	/// 408 bytes; the names are 50 UTF-16 characters each.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct handshackerResponse
	{
		/// <summary>
		/// CharSet.Unicode makes each char two bytes, so carName covers offsets 0 to 99 and
		/// driverName 100 to 199. Then identifier is at 200, version at 204, trackName at 208 and
		/// trackConfig at 308, for 408 in all.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		public char[] carName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		public char[] driverName;
		public int identifier;
		public int version;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		public char[] trackName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
		public char[] trackConfig;
	}

	/// <summary>
	/// 328 bytes, natural alignment. Lap times in ms; gear 0 reverse, 1 neutral, 2 first.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RTCarInfo
	{
		/// <summary>
		/// identifier takes one byte, but size starts at offset 4: without Pack the int is aligned
		/// to four, which leaves three padding bytes.
		/// </summary>
		public byte identifier;
		public int size;

		public float speed_Kmh;
		public float speed_Mph;
		public float speed_Ms;

		/// <summary>
		/// UnmanagedType.U1 makes each bool a single byte; without it, a bool marshals as a
		/// four-byte Win32 BOOL and every later offset would move. The six flags fill offsets 20 to
		/// 25, and accG_vertical is aligned up to 28.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)] public bool isAbsEnabled;
		[MarshalAs(UnmanagedType.U1)] public bool isAbsInAction;
		[MarshalAs(UnmanagedType.U1)] public bool isTcInAction;
		[MarshalAs(UnmanagedType.U1)] public bool isTcEnabled;
		[MarshalAs(UnmanagedType.U1)] public bool isInPit;
		[MarshalAs(UnmanagedType.U1)] public bool isEngineLimiterOn;

		public float accG_vertical;
		public float accG_horizontal;
		public float accG_frontal;

		public int lapTime;
		public int lastLap;
		public int bestLap;
		public int lapCount;

		public float gas;
		public float brake;
		public float clutch;
		public float engineRPM;
		public float steer;
		/// <summary>
		/// By the summary's mapping, a value of 4 means third gear; subtracting one gives -1 for
		/// reverse, 0 for neutral and 1 for first.
		/// </summary>
		public int gear;
		public float cgHeight;

		/// <summary>
		/// Fourteen four-float arrays of 16 bytes each run from offset 84 up to 308; carCoordinates
		/// at 316 then ends the struct at 328.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] wheelAngularSpeed;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] slipAngle;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] slipAngle_ContactPatch;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] slipRatio;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] tyreSlip;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] ndSlip;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] load;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] Dy;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] Mz;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] tyreDirtyLevel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] camberRAD;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] tyreRadius;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] tyreLoadedRadius;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] suspensionHeight;

		public float carPositionNormalized;
		public float carSlope;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] carCoordinates;
	}

	// *** Codemasters F1 2017 (UDP 20777) ***

	/// <summary>
	/// One car of CM_F12017_Packet.m_car_data, 45 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CM_F12017_CarData
	{
		/// <summary>
		/// Pack = 1 keeps this struct at 45 bytes. Natural alignment would round it up to 48, and
		/// the 20 cars in m_car_data would then take 960 bytes instead of 900.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] m_worldPosition;
		public float m_lastLapTime;
		public float m_currentLapTime;
		public float m_bestLapTime;
		public float m_sector1Time;
		public float m_sector2Time;
		public float m_lapDistance;
		public byte m_driverId;
		public byte m_teamId;
		public byte m_carPosition;
		public byte m_currentLapNum;
		public byte m_tyreCompound;
		public byte m_inPits;
		public byte m_sector;
		public byte m_currentLapInvalid;
		public byte m_penalties;
	}

	/// <summary>
	/// 1289 bytes, packed. Wheel arrays are RL, RR, FL, FR.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CM_F12017_Packet
	{
		/// <summary>
		/// Nearly every value is a float, counts and states included: m_gear, m_lap, m_drs and
		/// m_total_laps arrive as floats and need a cast wherever an integer is wanted.
		/// </summary>
		public float m_time;
		public float m_lapTime;
		public float m_lapDistance;
		public float m_totalDistance;
		public float m_x;
		public float m_y;
		public float m_z;
		public float m_speed;
		public float m_xv;
		public float m_yv;
		public float m_zv;
		public float m_xr;
		public float m_yr;
		public float m_zr;
		public float m_xd;
		public float m_yd;
		public float m_zd;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] m_susp_pos;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] m_susp_vel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] m_wheel_speed;
		public float m_throttle;
		public float m_steer;
		public float m_brake;
		public float m_clutch;
		public float m_gear;
		public float m_gforce_lat;
		public float m_gforce_lon;
		public float m_lap;
		public float m_engineRate;
		public float m_sli_pro_native_support;
		public float m_car_position;
		public float m_kers_level;
		public float m_kers_max_level;
		public float m_drs;
		public float m_traction_control;
		public float m_anti_lock_brakes;
		public float m_fuel_in_tank;
		public float m_fuel_capacity;
		public float m_in_pits;
		public float m_sector;
		public float m_sector1_time;
		public float m_sector2_time;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] m_brakes_temp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] m_tyres_pressure;
		public float m_team_info;
		public float m_total_laps;
		public float m_track_size;
		public float m_last_lap_time;
		public float m_max_rpm;
		public float m_idle_rpm;
		public float m_max_gears;
		public float m_sessionType;
		public float m_drsAllowed;
		public float m_track_number;
		public float m_vehicleFIAFlags;
		public float m_era;
		public float m_engine_temperature;
		public float m_gforce_vert;
		public float m_ang_vel_x;
		public float m_ang_vel_y;
		public float m_ang_vel_z;
		/// <summary>
		/// These per-wheel arrays hold bytes, not floats: four bytes each, at offsets 304 and 308.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] m_tyres_temperature;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] m_tyres_wear;
		public byte m_tyre_compound;
		public byte m_front_brake_bias;
		public byte m_fuel_mix;
		public byte m_currentLapInvalid;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] m_tyres_damage;
		public byte m_front_left_wing_damage;
		public byte m_front_right_wing_damage;
		public byte m_rear_wing_damage;
		public byte m_engine_damage;
		public byte m_gear_box_damage;
		public byte m_exhaust_damage;
		public byte m_pit_limiter_status;
		public byte m_pit_speed_limit;
		/// <summary>
		/// m_session_time_left sits at 328. After five single bytes, m_car_data begins at the odd
		/// offset 337, which only Pack = 1 allows; natural alignment would pad it to 340.
		/// </summary>
		public float m_session_time_left;
		public byte m_rev_lights_percent;
		public byte m_is_spectating;
		public byte m_spectator_car_index;
		public byte m_num_cars;
		public byte m_player_car_index;
		/// <summary>
		/// Twenty entries of 45 bytes fill offsets 337 to 1236 whatever m_num_cars holds, and the
		/// marshaller always produces an array of 20. The remaining floats end at 1289.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public CM_F12017_CarData[] m_car_data;
		public float m_yaw;
		public float m_pitch;
		public float m_roll;
		public float m_x_local_velocity;
		public float m_y_local_velocity;
		public float m_z_local_velocity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] m_susp_acceleration;
		public float m_ang_acc_x;
		public float m_ang_acc_y;
		public float m_ang_acc_z;
	}

	// *** Live for Speed OutGauge ***

	/// <summary>
	/// 92 bytes (the packet without the optional ID). Gear 0 reverse, 1 neutral, 2 first; Fuel 0-1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct OutGaugePack
	{
		/// <summary>
		/// No Pack is set, yet natural alignment adds nothing: Flags lands at offset 8, Gear and
		/// PLID at 10 and 11, and Speed at 12.
		/// </summary>
		public uint Time;
		/// <summary>
		/// With CharSet.Ansi each char is one byte, so Car is four characters at offsets 4 to 7.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] Car;
		public ushort Flags;
		/// <summary>
		/// Unsigned, so reverse is stored as 0, never as a negative; a byte of 3 is second gear.
		/// </summary>
		public byte Gear;
		public byte PLID;
		public float Speed;
		public float RPM;
		public float Turbo;
		public float EngTemp;
		public float Fuel;
		public float OilPressure;
		public float OilTemp;
		public uint DashLights;
		public uint ShowLights;
		public float Throttle;
		public float Brake;
		public float Clutch;
		/// <summary>
		/// Both displays stay raw 16-byte arrays at offsets 60 and 76, and no text is decoded here;
		/// Display2 ends the packet at 92.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] Display1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] Display2;
	}

	// *** Project CARS (UDP 5606) ***

	/// <summary>
	/// The low two bits of a packet's third byte.
	/// </summary>
	public enum eBasePacketType
	{
		/// <summary>
		/// The third byte is sPacketType in both sTelemetryData and sParticipantInfoStrings, after
		/// the two-byte build number. A byte of 5 has low bits 01, which is
		/// PACKET_TYPE_PARTICIPANT; a byte of 4 has 00, which is PACKET_TYPE_TELEMETRY.
		/// </summary>
		PACKET_TYPE_TELEMETRY = 0,
		PACKET_TYPE_PARTICIPANT = 1
	}

	/// <summary>
	/// Members after the first count up from it, so GAME_INGAME_PAUSED is 3. Inserting a member
	/// would renumber every member after it, here and in the enums below alike.
	/// </summary>
	public enum GameState
	{
		GAME_EXITED = 0,
		GAME_FRONT_END,
		GAME_INGAME_PLAYING,
		GAME_INGAME_PAUSED
	}

	/// <summary>
	/// By the same implicit counting, SESSION_RACE is 5 and SESSION_TIME_ATTACK is 6.
	/// </summary>
	public enum SessionState
	{
		SESSION_INVALID = 0,
		SESSION_PRACTICE,
		SESSION_TEST,
		SESSION_QUALIFY,
		SESSION_FORMATION_LAP,
		SESSION_RACE,
		SESSION_TIME_ATTACK
	}

	/// <summary>
	/// FLAG_COLOUR_DOUBLE_YELLOW is 5 and FLAG_COLOUR_CHEQUERED is 7.
	/// </summary>
	public enum FlagColours
	{
		FLAG_COLOUR_NONE = 0,
		FLAG_COLOUR_GREEN,
		FLAG_COLOUR_BLUE,
		FLAG_COLOUR_WHITE,
		FLAG_COLOUR_YELLOW,
		FLAG_COLOUR_DOUBLE_YELLOW,
		FLAG_COLOUR_BLACK,
		FLAG_COLOUR_CHEQUERED
	}

	public enum PitMode
	{
		PIT_MODE_NONE = 0,
		PIT_MODE_DRIVING_INTO_PITS,
		PIT_MODE_IN_PIT,
		PIT_MODE_DRIVING_OUT_OF_PITS,
		PIT_MODE_IN_GARAGE
	}

	/// <summary>
	/// Each member is a distinct bit, so several can be set in one value: 10 is CAR_ENGINE_ACTIVE
	/// plus CAR_PIT_LIMITER, and (value &amp; 8) != 0 tests the pit limiter alone. The enum has no
	/// [Flags] attribute, so ToString of 10 gives the number, not the names.
	/// </summary>
	public enum CarFlags
	{
		CAR_HEADLIGHT = 1,
		CAR_ENGINE_ACTIVE = 2,
		CAR_ENGINE_WARNING = 4,
		CAR_PIT_LIMITER = 8,
		CAR_ABS = 16,
		CAR_HANDBRAKE = 32
	}

	/// <summary>
	/// 16 bytes. sRacePosition and sLapsCompleted carry a flag in bit 7; the sector (1-based) is in
	/// the low 3 bits of sSector.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct sParticipantInfo
	{
		/// <summary>
		/// sWorldPosition takes offsets 0 to 5, then sCurrentLapDistance is at 6, sRacePosition at
		/// 8, sLapsCompleted at 9, sCurrentLap at 10, _sSector at 11 and sLastSectorTime at 12.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public short[] sWorldPosition;
		public ushort sCurrentLapDistance;
		/// <summary>
		/// Bit 7 is not part of the number: a byte of 131 means position 3 with the flag set, so
		/// mask with 127 before use.
		/// </summary>
		public byte sRacePosition;
		public byte sLapsCompleted;
		public byte sCurrentLap;
		/// <summary>
		/// A property has no storage, so the sSector property below adds nothing to the 16 bytes.
		/// It returns the whole byte, upper bits included: a byte of 10 reads as 10 and gives
		/// sector 2 after masking with 7.
		/// </summary>
		private byte _sSector;
		public float sLastSectorTime;

		// One byte on the wire; the fetcher keeps the masked value in a uint.
		public uint sSector { get { return _sSector; } }
	}

	/// <summary>
	/// 1367 bytes, packed. Wheel arrays are FL, FR, RL, RR.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct sTelemetryData
	{
		/// <summary>
		/// sPacketType at offset 2 is the byte whose low two bits eBasePacketType describes.
		/// </summary>
		public ushort sBuildVersionNumber;
		public byte sPacketType;
		public byte sGameSessionState;
		public sbyte sViewedParticipantIndex;
		public sbyte sNumParticipants;

		public byte sUnfilteredThrottle;
		public byte sUnfilteredBrake;
		public sbyte sUnfilteredSteering;
		public byte sUnfilteredClutch;
		/// <summary>
		/// At offset 10. It is read only through the sRaceStateFlags property at the end of the
		/// struct, which returns the unmasked byte.
		/// </summary>
		private byte _sRaceStateFlags;
		public byte sLapsInEvent;

		/// <summary>
		/// The 21 timing floats run from offset 12 up to 96 with no padding between them.
		/// </summary>
		public float sBestLapTime;
		public float sLastLapTime;
		public float sCurrentTime;
		public float sSplitTimeAhead;
		public float sSplitTimeBehind;
		public float sSplitTime;
		public float sEventTimeRemaining;
		public float sPersonalFastestLapTime;
		public float sWorldFastestLapTime;
		public float sCurrentSector1Time;
		public float sCurrentSector2Time;
		public float sCurrentSector3Time;
		public float sFastestSector1Time;
		public float sFastestSector2Time;
		public float sFastestSector3Time;
		public float sPersonalFastestSector1Time;
		public float sPersonalFastestSector2Time;
		public float sPersonalFastestSector3Time;
		public float sWorldFastestSector1Time;
		public float sWorldFastestSector2Time;
		public float sWorldFastestSector3Time;

		public ushort sJoyPad;
		public byte sHighestFlag;
		public byte sPitModeSchedule;

		public short sOilTempCelsius;
		public ushort sOilPressureKPa;
		public short sWaterTempCelsius;
		public ushort sWaterPressureKpa;
		public ushort sFuelPressureKpa;
		public byte sCarFlags;
		public byte sFuelCapacity;
		public byte sBrake;
		public byte sThrottle;
		public byte sClutch;
		public sbyte sSteering;
		public float sFuelLevel;
		public float sSpeed;
		public ushort sRpm;
		public ushort sMaxRpm;
		public byte sGearNumGears;
		public byte sBoostAmount;
		public sbyte sEnforcedPitStopLap;
		public byte sCrashState;

		public float sOdometerKM;
		/// <summary>
		/// Seven three-float vectors of 12 bytes each fill offsets 136 up to 220.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sOrientation;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sLocalVelocity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sWorldVelocity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sAngularVelocity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sLocalAcceleration;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sWorldAcceleration;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public float[] sExtentsCentre;

		/// <summary>
		/// The per-wheel arrays mix byte, short, ushort and float elements and fill offsets 220 up
		/// to 448.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sTyreFlags;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sTerrain;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sTyreY;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sTyreRPS;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sTyreSlipSpeed;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sTyreTemp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sTyreGrip;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sTyreHeightAboveGround;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sTyreLateralStiffness;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sTyreWear;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sBrakeDamage;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public byte[] sSuspensionDamage;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public short[] sBrakeTempCelsius;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public ushort[] sTyreTreadTemp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public ushort[] sTyreLayerTemp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public ushort[] sTyreCarcassTemp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public ushort[] sTyreRimTemp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public ushort[] sTyreInternalAirTemp;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sWheelLocalPositionY;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sRideHeight;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sSuspensionTravel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public float[] sSuspensionVelocity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public ushort[] sAirPressure;

		public float sEngineSpeed;
		public float sEngineTorque;
		public byte sAeroDamage;
		public byte sEngineDamage;
		public sbyte sAmbientTemperature;
		public sbyte sTrackTemperature;
		public byte sRainDensity;
		public sbyte sWindSpeed;
		public sbyte sWindDirectionX;
		public sbyte sWindDirectionY;

		/// <summary>
		/// 56 entries of 16 bytes fill offsets 464 to 1359, and the array always has 56 elements
		/// whatever sNumParticipants holds. sTrackLength, sWings and sDPad then take the struct to
		/// 1367.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 56)] public sParticipantInfo[] sParticipantInfo;

		public float sTrackLength;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] sWings;
		public byte sDPad;

		// One byte on the wire; the fetcher keeps the masked value in a uint.
		public uint sRaceStateFlags { get { return _sRaceStateFlags; } }
	}

	/// <summary>
	/// 1347 bytes, packed, one-byte characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
	public struct sParticipantInfoStrings
	{
		/// <summary>
		/// These first three bytes match sTelemetryData, so the packet type can be read before
		/// choosing which struct to map.
		/// </summary>
		public ushort sBuildVersionNumber;
		public byte sPacketType;
		/// <summary>
		/// ByValTStr with CharSet.Ansi gives each name a fixed 64 bytes, and on copy-in the string
		/// ends at the first null byte. The four names fill offsets 3 to 258.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sCarName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sCarClassName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sTrackLocation;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string sTrackVariation;
		/// <summary>
		/// sName is 1024 raw bytes at offset 259. sFastestLapTime then holds 16 floats from 1283 to
		/// 1346.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)] public byte[] sName;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public float[] sFastestLapTime;
	}
}
