/*
 * Feeds telemetry packets to the app over loopback UDP and checks what Client.m_updateData,
 * Global.RunningGame and Main.bFullDataMode hold after each connection type has read them. Each
 * packet is built from a zeroed struct with only the fields under test set, then sent to the
 * connection's port; each test waits until Rpm carries the sent value before reading the rest. The
 * theories run each connection twice, with and without its unlock owned, and expect lap, position
 * and fuel to read as zero when it isn't owned. The AC tests also play the game's side, answering
 * the app's handshake from a local socket.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PacketReaders;
using Shared;
using Xunit;
using static NetTest;
using static TestData;

/// <summary>The games' UDP telemetry through the Connect panel and Client, with packets made from
/// the project's structs; AC, F1 2017 and PCARS show more than speed, RPM and gear only when owned.</summary>
public class GameUdpTests
{
	[Fact]
	public void LfsIsFreeAndShowsOutGauge()
	{
		var app = Start();
		// Connect chooses the LFS UDP entry on port 47311, where the packet is then sent.
		Connect(app, "LFS UDP", 47311);
		var p = Blank<OutGaugePack>();
		p.Car = "FZR\0".ToCharArray();
		p.Gear = 4;
		p.RPM = 6200;
		p.Speed = 30;
		p.Fuel = 0.42f;
		Send(47311, p);
		Until(app, () => Client.m_updateData.Rpm == 6200);

		UpdateData d = Client.m_updateData;
		Assert.Equal(GameType.LFS, Global.RunningGame);
		Assert.True(Main.bFullDataMode);
		// The packet's gear 4 is read as 3, fuel 0.42 becomes 42, and Speed passes through as
		// meters per second.
		Assert.Equal(3, d.Gear);
		Assert.Equal(30f, d.MetersPerSecond);
		Assert.Equal(42f, d.Fuel, 3);
		Assert.Equal(8474, d.MaxRPM);
		Assert.Equal("Connected", ConnectSprite());
		app.Quit();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void F1_2017ShowsLapsAndFuelOnlyWhenOwned(bool owned)
	{
		var app = Start();
		// Ownership is set before connecting.
		if (owned) Own("cmasters_unlock");
		Connect(app, "F1 2017 UDP", 47312);
		var p = Blank<CM_F12017_Packet>();
		p.m_time = 5;
		p.m_engineRate = 11000;
		p.m_max_rpm = 12500;
		p.m_gear = 6;
		p.m_speed = 70;
		p.m_lap = 4;
		p.m_car_position = 2;
		p.m_fuel_in_tank = 30;
		p.m_track_size = 5000;
		Send(47312, p);
		Until(app, () => Client.m_updateData.Rpm == 11000);

		UpdateData d = Client.m_updateData;
		Assert.Equal(owned, Main.bFullDataMode);
		// Gear 6 is read as 5; lap, position and fuel stay 0 unless owned.
		Assert.Equal(5, d.Gear);
		Assert.Equal(12500, d.MaxRPM);
		Assert.Equal(70f, d.MetersPerSecond);
		Assert.Equal(owned ? 4 : 0, d.CompletedLaps);
		Assert.Equal(owned ? 2 : 0, d.Position);
		Assert.Equal(owned ? 40f : 0f, d.Fuel, 3);
		app.Quit();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void PCarsListensOn5606AndRunsAsPcars(bool owned)
	{
		var app = Start();
		if (owned) Own("pcars_unlock");
		Connect(app, "pCars UDP", 47313);
		var t = Blank<sTelemetryData>();
		// Game state fills the low four bits and session state the four above it, as the shift and
		// OR build it; sGearNumGears is packed the same way, with gear 3 in the low bits.
		t.sGameSessionState = (byte)((int)GameState.GAME_INGAME_PLAYING | (int)SessionState.SESSION_RACE << 4);
		t.sNumParticipants = 2;
		t.sRpm = 7300;
		t.sMaxRpm = 9000;
		t.sGearNumGears = 3 | 6 << 4;
		t.sSpeed = 50;
		t.sFuelCapacity = 80;
		t.sFuelLevel = 0.5f;
		t.sTrackLength = 4000;
		// Participant 0 carries the race position 2 and the 7 completed laps that the owned run
		// reports.
		t.sParticipantInfo[0].sRacePosition = 2 | 0x80;
		t.sParticipantInfo[0].sLapsCompleted = 7;
		t.sParticipantInfo[1].sRacePosition = 1 | 0x80;
		var names = Blank<sParticipantInfoStrings>();
		names.sPacketType = 1;
		names.sCarName = "Formula Rookie";
		// Both packets go to PCarsFetcher.Port, not the port given to Connect; the car name comes
		// in a second packet, sPacketType 1, sent after the telemetry has been read.
		Send(PCarsFetcher.Port, t);
		Until(app, () => Client.m_updateData.Rpm == 7300);
		Send(PCarsFetcher.Port, names);
		Until(app, () => Client.m_updateData.CarModel != null);

		UpdateData d = Client.m_updateData;
		Assert.Equal(GameType.PCARS, Global.RunningGame);
		Assert.Equal(owned, Main.bFullDataMode);
		Assert.Equal("Formula Rookie", d.CarModel);
		Assert.Equal(3, d.Gear);
		Assert.Equal(9000, d.MaxRPM);
		Assert.Equal(80f, d.FuelCapacity);
		// Owned fuel is level times capacity: 0.5 × 80 = 40.
		Assert.Equal(owned ? 40f : 0f, d.Fuel);
		Assert.Equal(owned ? 2 : 0, d.Position);
		Assert.Equal(owned ? 7 : 0, d.CompletedLaps);
		// The pCars branches key on the game: its tyre wear bars start at half worn.
		TyreWearUpdater wear = Spawn(OpenDashboard(true, app), "Tyre Wear Bars").GetComponentInChildren<TyreWearUpdater>();
		Client.m_updateData.TyreWear_FL = 0.75f;
		app.Frames(1, false);
		Assert.Equal(0.5f, wear.FLWearBar.transform.localScale.y, 4);
		app.Quit();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void AcHandshakesStreamsAndDismisses(bool owned)
	{
		var app = Start();
		if (owned) Own("ac_unlock");
		// The game socket is disposed at the end of the block even if an assertion fails.
		using (var game = AcGame())
		{
			Connect(app, "AC UDP", 47314);
			// The handshake answers with the car name ks_test%, which reaches CarModel as ks_test.
			IPEndPoint phone = AcHandshake(game, "ks_test%");
			game.Send(Bytes(AcCar(7100)), phone);
			Until(app, () => Client.m_updateData.Rpm == 7100);

			UpdateData d = Client.m_updateData;
			Assert.Equal(GameType.AssettoCorsa_UDP, Global.RunningGame);
			Assert.Equal("ks_test", d.CarModel);
			// Gear 4 reads as 3 and 40 m/s passes through; MaxRPM is the 7100 sent, and when owned
			// the best lap of 91800 reads as 91.8.
			Assert.Equal(3, d.Gear);
			Assert.Equal(40f, d.MetersPerSecond);
			Assert.Equal(7100, d.MaxRPM);
			Assert.Equal(owned ? 5 : 0, d.CompletedLaps);
			Assert.Equal(owned ? 91.8f : 0f, d.lapTimeBest, 3);
			app.Quit();
			// After Quit the app sends the game operation 3.
			Assert.Equal(3, Op(game, ref phone));
		}
	}

	// Error paths: a car name that is only the end mark, five seconds of silence, a short packet.

	[Fact]
	public void AcTakesAnEmptyCarNameAndHandshakesAgainAfterSilence()
	{
		var app = Start();
		using (var game = AcGame())
		{
			Connect(app, "AC UDP", 47315);
			// A name that is only % gives an empty CarModel.
			IPEndPoint phone = AcHandshake(game, "%");
			game.Send(Bytes(AcCar(7100)), phone);
			Until(app, () => Client.m_updateData.Rpm == 7100);
			Assert.Equal("", Client.m_updateData.CarModel);

			// Setting LastUpdate six seconds back makes the link look silent; within two frames
			// the app starts the handshake again, which AcHandshake answers.
			UDPListener.LastUpdate = DateTime.Now.AddSeconds(-6);
			app.Frames(2);
			phone = AcHandshake(game, "ks_other%");
			game.Send(Bytes(AcCar(5000)), phone);
			Until(app, () => Client.m_updateData.Rpm == 5000);
			Assert.Equal("ks_other", Client.m_updateData.CarModel);
			Assert.Equal(5000, Client.m_updateData.MaxRPM); // the learned maximum started again
			app.Quit();
		}
	}

	[Fact]
	public void AShortPacketReadsZerosPastItsEnd()
	{
		var app = Start();
		var p = Blank<OutGaugePack>();
		p.Car = "XFG\0".ToCharArray();
		p.Gear = 3;
		p.Speed = 20;
		p.RPM = 4000;
		p.Fuel = 0.5f;
		var d = default(UpdateData);
		// Only the first 20 bytes are read: gear (3 read as 2) and RPM fall inside them, while
		// Fuel, beyond them, comes out as 0.
		new LFSDataFetcher().ReadData(Bytes(p).Take(20).ToArray(), ref d);

		Assert.Equal(2, d.Gear);
		Assert.Equal(4000, d.Rpm);
		Assert.Equal(7978, d.MaxRPM);
		Assert.Equal(0f, d.Fuel);
		app.Quit();
	}

	static UdpClient AcGame()
	{
		// The app sends to port 9996 on loopback, so this socket takes that port to act as the
		// game.
		var game = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9996));
		// Three seconds, so a message that never arrives fails the test with a socket exception
		// instead of hanging.
		game.Client.ReceiveTimeout = 3000;
		return game;
	}

	/// <summary>
	/// Receives one datagram, reads its operation id, and sets from to the sender so that replies
	/// go back to the app.
	/// </summary>
	static int Op(UdpClient game, ref IPEndPoint from) => DataFormatHelper.ByteArrayToStructure<handshake>(game.Receive(ref from)).operationId;

	/// <summary>The game's side: the handshake (op 0) answered with the car name, then the subscribe (op 1).</summary>
	static IPEndPoint AcHandshake(UdpClient game, string carName)
	{
		// Null lets Receive fill in the app's address.
		IPEndPoint phone = null;
		Assert.Equal(0, Op(game, ref phone));
		var r = Blank<handshackerResponse>();
		// The name is padded with nulls to the 50 chars the struct holds.
		r.carName = carName.PadRight(50, '\0').ToCharArray();
		r.identifier = 4242;
		r.version = 1;
		game.Send(Bytes(r), phone);
		Assert.Equal(1, Op(game, ref phone));
		return phone;
	}

	static RTCarInfo AcCar(int rpm)
	{
		// Only the fields the tests read are set; everything else stays zero.
		var c = Blank<RTCarInfo>();
		c.size = 328;
		c.engineRPM = rpm;
		c.gear = 4;
		c.speed_Ms = 40;
		c.lapCount = 5;
		c.bestLap = 91800;
		return c;
	}
}
