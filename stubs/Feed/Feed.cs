// Stands in for the games and the desktop server: sends Assetto Corsa, F1 2017, Live for Speed and
// Project CARS UDP telemetry built from the project's own PacketReaders structs, or serves the
// desktop-server protocol over the Lidgren replacement with the project's Shared messages. The
// values come from the command line; everything stays on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Lidgren.Network;
using PacketReaders;
using Shared;

static class Feed
{
	static readonly Dictionary<string, string> Options = new Dictionary<string, string>();
	static readonly List<string> Sets = new List<string>(); // each --set NAME=VALUE, in order
	static readonly IPAddress Local = IPAddress.Loopback;
	static readonly List<PosixSignalRegistration> Stops = new List<PosixSignalRegistration>();

	static string S(string name, string fallback) { string v; return Options.TryGetValue(name, out v) ? v : fallback; }
	static float F(string name, float fallback) { return float.Parse(S(name, fallback.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
	static int I(string name, int fallback) { return (int)F(name, fallback); }

	// The values every mode sends. Gear as shown: -1 reverse, 0 neutral, 1 first.
	static int Rpm => I("rpm", 5000);
	static int MaxRpm => I("maxrpm", 8000);
	static int Gear => I("gear", 3);
	static float SpeedMs => F("speed", 120f) / 3.6f; // --speed is km/h
	static float Fuel => F("fuel", 30f);
	static float Capacity => F("capacity", 60f);
	static int Lap => I("lap", 2); // completed laps
	static float LapTime => F("laptime", 45.5f);
	static float LastLap => F("lastlap", 92.5f);
	static float BestLap => F("bestlap", 91.8f);
	static int Position => I("position", 3);
	static int Cars => Math.Max(Position, I("cars", 8));
	static int Period => 1000 / Math.Max(1, I("rate", 20));

	static int Main(string[] args)
	{
		if (args.Length == 0 || args.Length % 2 == 0)
		{
			Console.WriteLine("usage: Feed ac|f1|lfs|pcars|server [--port N] [--rpm N] [--maxrpm N] [--gear N] [--speed KMH] [--fuel L] [--capacity L] [--lap N] [--laptime S] [--lastlap S] [--bestlap S] [--car NAME] [--position N] [--cars N] [--rate HZ] [--game NAME] [--standings TEXT] [--nextpage S] [--set NAME=VALUE]...");
			return 1;
		}
		for (int i = 1; i + 1 < args.Length; i += 2)
			if (args[i] == "--set")
				Sets.Add(args[i + 1]);
			else
				Options[args[i].TrimStart('-')] = args[i + 1];
		switch (args[0])
		{
			case "ac": Ac(); break;
			case "f1": Stream("f1", 20777, F1); break;
			case "lfs": Stream("lfs", 30000, Lfs); break;
			case "pcars": Stream("pcars", PCarsFetcher.Port, PCars); break;
			case "server": Server(); break;
			default: Console.WriteLine("unknown mode " + args[0]); return 1;
		}
		return 0;
	}

	/// <summary>A struct of T read from zeros, so its fixed arrays have their sizes.</summary>
	static T Blank<T>() where T : struct { return DataFormatHelper.ByteArrayToStructure<T>(new byte[Marshal.SizeOf(typeof(T))]); }

	static byte[] Bytes(object packet) { return DataFormatHelper.StructureToByteArray(packet); }

	/// <summary>
	/// Sets each --set NAME=VALUE on the boxed packet that has a public field NAME: values invariant, enums
	/// by name or number, arrays comma-separated (into the packet's own fixed array where it has one) with
	/// NAME_Size following in bytes. A name that neither it nor <paramref name="other"/> has stops the Feed.
	/// </summary>
	static object Set(object packet, Type other = null)
	{
		foreach (string set in Sets)
		{
			string name = set.Split('=')[0], value = set.Substring(name.Length + 1);
			FieldInfo field = packet.GetType().GetField(name);
			if (field == null && other?.GetField(name) == null)
			{
				Console.WriteLine("unknown --set name " + name);
				Environment.Exit(1);
			}
			if (field == null || !field.FieldType.IsArray)
			{
				field?.SetValue(packet, Value(field.FieldType, value));
				continue;
			}
			string[] items = value.Split(',');
			Type type = field.FieldType.GetElementType();
			Array array = (Array)field.GetValue(packet) ?? Array.CreateInstance(type, items.Length);
			for (int i = 0; i < items.Length && i < array.Length; i++)
				array.SetValue(Value(type, items[i]), i);
			field.SetValue(packet, array);
			packet.GetType().GetField(name + "_Size")?.SetValue(packet, Buffer.ByteLength(array));
		}
		return packet;
	}

	static object Value(Type type, string text) { return type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture); }

	static char[] Chars(string s, int size) { return s.PadRight(size, '\0').Substring(0, size).ToCharArray(); }

	// ---- games that only send ----

	static void Stream(string mode, int defaultPort, Func<int, byte[]> packet)
	{
		IPEndPoint to = new IPEndPoint(Local, I("port", defaultPort));
		Console.WriteLine(mode + ": sending to " + to + " every " + Period + " ms");
		using (UdpClient socket = new UdpClient(new IPEndPoint(Local, 0)))
			for (int tick = 0; ; tick++)
			{
				socket.Send(packet(tick), to);
				Thread.Sleep(Period);
			}
	}

	static byte[] F1(int tick)
	{
		CM_F12017_Packet p = Blank<CM_F12017_Packet>();
		p.m_time = 1f + tick * Period / 1000f;
		p.m_lapTime = LapTime;
		// Lap distance, total distance, sector and sector 1 time stay fixed for the whole run and
		// only m_time advances, whereas the game changes them as the car moves round the track.
		p.m_lapDistance = 2000f;
		p.m_totalDistance = 2000f + Lap * 5000f;
		p.m_track_size = 5000f;
		p.m_speed = SpeedMs;
		p.m_gear = Gear + 1;
		p.m_engineRate = Rpm;
		p.m_max_rpm = MaxRpm;
		p.m_lap = Lap;
		p.m_car_position = Position;
		p.m_num_cars = (byte)Cars;
		p.m_fuel_in_tank = Fuel;
		p.m_fuel_capacity = Capacity;
		p.m_sector = 1;
		p.m_sector1_time = 30f;
		p.m_last_lap_time = LastLap;
		p.m_sessionType = 3;
		p.m_total_laps = Lap + 10;
		return Bytes(Set(p));
	}

	static byte[] Lfs(int tick)
	{
		OutGaugePack p = Blank<OutGaugePack>();
		p.Time = (uint)(tick * Period);
		p.Car = Chars(S("car", "XFG"), 4);
		p.Flags = 16384; // km/h
		p.Gear = (byte)(Gear + 1);
		p.Speed = SpeedMs;
		p.RPM = Rpm;
		p.Fuel = Fuel / Capacity;
		return Bytes(Set(p));
	}

	// Telemetry and participant-name packets in turn.
	static byte[] PCars(int tick)
	{
		if (tick % 2 == 1)
		{
			sParticipantInfoStrings names = Blank<sParticipantInfoStrings>();
			names.sPacketType = (byte)eBasePacketType.PACKET_TYPE_PARTICIPANT;
			names.sCarName = S("car", "Feed Car");
			return Bytes(Set(names, typeof(sTelemetryData)));
		}
		sTelemetryData t = Blank<sTelemetryData>();
		t.sPacketType = (byte)eBasePacketType.PACKET_TYPE_TELEMETRY;
		t.sGameSessionState = (byte)((int)GameState.GAME_INGAME_PLAYING | (int)SessionState.SESSION_RACE << 4);
		t.sNumParticipants = (sbyte)Cars;
		t.sLapsInEvent = (byte)(Lap + 10);
		t.sBestLapTime = BestLap;
		t.sLastLapTime = LastLap;
		t.sCurrentTime = LapTime;
		t.sCurrentSector1Time = 30f;
		t.sFuelCapacity = (byte)Capacity;
		t.sFuelLevel = Fuel / Capacity;
		t.sSpeed = SpeedMs;
		t.sRpm = (ushort)Rpm;
		t.sMaxRpm = (ushort)MaxRpm;
		t.sGearNumGears = (byte)((Gear < 0 ? 15 : Gear) | 6 << 4);
		t.sTrackLength = 5000f;
		// The viewed car (index 0) has --position; the others take the remaining places.
		for (int i = 0, other = 1; i < Cars; i++)
		{
			if (i > 0 && other == Position) other++;
			int place = i == 0 ? Position : other++;
			t.sParticipantInfo[i].sRacePosition = (byte)(place | 0x80);
			t.sParticipantInfo[i].sLapsCompleted = (byte)Lap;
			t.sParticipantInfo[i].sCurrentLap = (byte)(Lap + 1);
			t.sParticipantInfo[i].sCurrentLapDistance = (ushort)(2000 - place * 10);
		}
		byte[] bytes = Bytes(Set(t, typeof(sParticipantInfoStrings)));
		// The one-byte fields the struct only reads: race state "racing", sector 2 (1-based) of each car.
		bytes[10] = 2;
		for (int i = 0; i < Cars; i++)
			bytes[464 + 16 * i + 11] = 2;
		return bytes;
	}

	// ---- Assetto Corsa: answers the handshake, streams after the subscribe, stops on dismiss ----

	static void Ac()
	{
		byte[] car = AcCar(); // the same each time; built first so a wrong --set stops the Feed at once
		using (UdpClient socket = new UdpClient(new IPEndPoint(Local, I("port", 9996))))
		{
			Console.WriteLine("ac: listening on " + socket.Client.LocalEndPoint);
			IPEndPoint subscriber = null;
			while (true)
			{
				while (socket.Available > 0)
				{
					IPEndPoint from = null;
					handshake h = DataFormatHelper.ByteArrayToStructure<handshake>(socket.Receive(ref from));
					// Only operationId 0 (handshake), 1 (subscribe to updates) and 3 (dismiss) are
					// handled; a 2, which asks Assetto Corsa for a lap packet at the end of each
					// lap, gets no reply here and no lap packets follow.
					if (h.operationId == 0)
					{
						handshackerResponse r = Blank<handshackerResponse>();
						r.carName = Chars(S("car", "Feed Car") + "%", 50);
						r.driverName = Chars("Feed%", 50);
						r.identifier = 4242;
						r.version = 1;
						r.trackName = Chars("Feed Track%", 50);
						r.trackConfig = Chars("%", 50);
						socket.Send(Bytes(r), from);
						Console.WriteLine("ac: handshake from " + from);
					}
					else if (h.operationId == 1)
					{
						subscriber = from;
						Console.WriteLine("ac: subscribed, streaming to " + from);
					}
					else if (h.operationId == 3)
					{
						subscriber = null;
						Console.WriteLine("ac: dismissed by " + from);
					}
				}
				// The same bytes from AcCar go out every period, so lapTime and every other value
				// stay frozen, whereas the game fills each packet with the car's current state.
				if (subscriber != null)
					socket.Send(car, subscriber);
				Thread.Sleep(Period);
			}
		}
	}

	static byte[] AcCar()
	{
		RTCarInfo c = Blank<RTCarInfo>();
		c.identifier = (byte)'a';
		c.size = 328;
		c.speed_Ms = SpeedMs;
		c.speed_Kmh = SpeedMs * 3.6f;
		c.speed_Mph = SpeedMs * 2.23694f;
		c.engineRPM = Rpm;
		c.gear = Gear + 1;
		c.lapTime = (int)(LapTime * 1000);
		c.lastLap = (int)(LastLap * 1000);
		c.bestLap = (int)(BestLap * 1000);
		c.lapCount = Lap;
		return Bytes(Set(c));
	}

	// ---- the desktop server over the Lidgren replacement ----

	static void Server()
	{
		NetPeerConfiguration config = new NetPeerConfiguration("DashServer");
		config.Port = I("port", 9999);
		config.EnableMessageType(NetIncomingMessageType.DiscoveryRequest);
		NetServer server = new NetServer(config);
		server.Start();
		// Stopping the Feed (Ctrl+C or kill) tells the client goodbye, as the desktop server's exit does.
		foreach (PosixSignal signal in new[] { PosixSignal.SIGINT, PosixSignal.SIGTERM })
			Stops.Add(PosixSignalRegistration.Create(signal, c => { server.Shutdown("Server stopped"); Console.WriteLine("server: stopped"); }));
		GameType game = (GameType)Enum.Parse(typeof(GameType), S("game", "AssettoCorsa"), true);
		string standings = S("standings", null);
		float nextPage = F("nextpage", 0f);
		Console.WriteLine("server: " + game + " on 127.0.0.1:" + server.Port);

		UpdateData data = default(UpdateData);
		data.CarModel = S("car", "Feed Car");
		data.SessionType = 2;
		data.MaxRPM = MaxRpm;
		data.Rpm = Rpm;
		data.MetersPerSecond = SpeedMs;
		data.Gear = Gear;
		data.Fuel = Fuel;
		data.FuelCapacity = Capacity;
		data.CompletedLaps = Lap;
		data.TotalLaps = Lap + 10;
		data.LapTimeCurrentF = LapTime;
		data.lapTimePrevious = LastLap;
		data.lapTimeBest = BestLap;
		data.Position = Position;
		data.NumberOfCars = Cars;
		UpdateDataMap map = default(UpdateDataMap);

		DateTime started = DateTime.UtcNow, lastStandings = started, lastPage = started;
		while (true)
		{
			NetIncomingMessage im;
			while ((im = server.ReadMessage()) != null)
			{
				if (im.MessageType == NetIncomingMessageType.DiscoveryRequest)
				{
					NetOutgoingMessage answer = server.CreateMessage();
					answer.Write("DashPanel Feed");
					server.SendDiscoveryResponse(answer, im.SenderEndPoint);
					Console.WriteLine("server: discovery from " + im.SenderEndPoint);
				}
				else if (im.MessageType == NetIncomingMessageType.StatusChanged)
				{
					NetConnectionStatus status = (NetConnectionStatus)im.ReadByte();
					Console.WriteLine("server: " + im.SenderEndPoint + " " + status + " (" + im.ReadString() + ")");
					if (status != NetConnectionStatus.Connected)
						continue;
					NetIncomingMessage hail = im.SenderConnection.RemoteHailMessage;
					Console.WriteLine("server: hail comms version " + hail.ReadInt32() + ", device " + hail.ReadString());
					NetOutgoingMessage running = server.CreateMessage();
					running.Write(2);
					running.Write((byte)game);
					server.SendMessage(running, im.SenderConnection, NetDeliveryMethod.ReliableOrdered);
				}
				else if (im.MessageType == NetIncomingMessageType.Data)
				{
					UpdateDataMapNet.ReadMessage(ref im, ref map);
					Console.WriteLine("server: data map version " + map.Version);
				}
			}

			data.LapTimeCurrentS = TimeSpan.FromSeconds(LapTime).ToString(@"m\:ss\.fff");
			data = (UpdateData)Set(data);
			NetOutgoingMessage update = server.CreateMessage();
			MessageUpdate.Write(ref update, ref data, ref map);
			server.SendToAll(update, NetDeliveryMethod.ReliableOrdered);

			DateTime now = DateTime.UtcNow;
			if (standings != null && now - lastStandings >= TimeSpan.FromSeconds(1))
			{
				lastStandings = now;
				NetOutgoingMessage table = server.CreateMessage();
				table.Write(4);
				table.Write(standings);
				server.SendToAll(table, NetDeliveryMethod.ReliableOrdered);
			}
			if (nextPage > 0 && now - lastPage >= TimeSpan.FromSeconds(nextPage))
			{
				lastPage = now;
				NetOutgoingMessage page = server.CreateMessage();
				page.Write(3);
				server.SendToAll(page, NetDeliveryMethod.ReliableOrdered);
				Console.WriteLine("server: next page");
			}
			Thread.Sleep(Period);
		}
	}
}
