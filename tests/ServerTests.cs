/*
 * Plays a desktop server on a local Lidgren NetServer while the App runs the client, then checks
 * the hail, the data map the client asks for, and how the messages sent change the client's state.
 * Server.Pump alternates program frames with draining the server's queue: it records the hail on
 * connection and folds data messages into Map. Connected waits until both sides see the
 * connection, then reads the readout accessors and waits for Map to ask for RPM. Each test uses
 * its own port.
 */
using System;
using System.Globalization;
using System.Threading;
using Host;
using Lidgren.Network;
using Shared;
using UnityEngine;
using Xunit;
using static NetTest;
using static TestData;

/// <summary>Discover and Direct against a desktop server played by the test over the Lidgren
/// replacement with the project's Shared messages.</summary>
public class ServerTests
{
	/// <summary>The server's side: discovery answers, connections, the client's data map, and sends.</summary>
	sealed class Server : IDisposable
	{
		readonly NetServer server;
		public NetIncomingMessage Hail;
		public UpdateDataMap Map;

		public Server(int port)
		{
			var config = new NetPeerConfiguration("DashServer") { Port = port };
			// Lidgren turns discovery requests off by default, so without this line Discover mode
			// would get no answer.
			config.EnableMessageType(NetIncomingMessageType.DiscoveryRequest);
			server = new NetServer(config);
			server.Start();
		}

		/// <summary>Runs the program's frames and handles what came, until done.</summary>
		public void Pump(App app, Func<bool> done)
		{
			// Runs at most 60 frames, checking done before each one. Pump returns quietly when it
			// runs out, which is why callers assert afterwards.
			for (int i = 0; i < 60 && !done(); i++)
			{
				app.Frames(1);
				NetIncomingMessage im;
				// Every queued message is handled each frame, so a discovery answer or the map
				// does not wait for the next frame.
				while ((im = server.ReadMessage()) != null)
				{
					if (im.MessageType == NetIncomingMessageType.DiscoveryRequest)
					{
						NetOutgoingMessage answer = server.CreateMessage();
						answer.Write("Test server");
						server.SendDiscoveryResponse(answer, im.SenderEndPoint);
					}
					else if (im.MessageType == NetIncomingMessageType.StatusChanged && (NetConnectionStatus)im.ReadByte() == NetConnectionStatus.Connected)
						Hail = im.SenderConnection.RemoteHailMessage;
					else if (im.MessageType == NetIncomingMessageType.Data)
						UpdateDataMapNet.ReadMessage(ref im, ref Map);
				}
			}
		}

		public void Send(Action<NetOutgoingMessage> write)
		{
			NetOutgoingMessage msg = server.CreateMessage();
			write(msg);
			server.SendToAll(msg, NetDeliveryMethod.ReliableOrdered);
		}

		/// <summary>
		/// Map decides which fields an update carries, so SendUpdate has to come after the client's
		/// map has arrived.
		/// </summary>
		public void SendUpdate(UpdateData data) => Send(m => MessageUpdate.Write(ref m, ref data, ref Map));

		public void Dispose() => server.Shutdown("Server stopped");
	}

	/// <summary>What a dashboard of RPM, gear, speed and fuel readouts reads, so the data map asks for them.</summary>
	static void ReadLikeReadouts()
	{
		// Reading the accessors is what registers them with the data map; the sum is thrown away.
		_ = DataAccessor.Rpm + DataAccessor.Gear + DataAccessor.MetersPerSecond + DataAccessor.MaxRPM + DataAccessor.Fuel;
	}

	/// <summary>
	/// At the default KPH units, 33 m/s shows as 119, because 33 × 3.6 = 118.8 and that rounds to
	/// 119.
	/// </summary>
	static UpdateData Values() => new UpdateData { Rpm = 6400, MaxRPM = 8000, Gear = 2, MetersPerSecond = 33, Fuel = 20, CarModel = "Feed Car" };

	/// <summary>Connected with the data map the readouts asked for received by the server.</summary>
	static Server Connected(App app, string mode, int port)
	{
		var server = new Server(port);
		Connect(app, mode, port);
		server.Pump(app, () => server.Hail != null && Main.ClientLog.Contains("\nConnected"));
		ReadLikeReadouts();
		server.Pump(app, () => server.Map.Rpm);
		return server;
	}

	[Fact]
	public void DirectConnectSendsTheHailAndUpdatesReachTheReadouts()
	{
		var app = Start();
		using (var server = new Server(47321))
		{
			Connect(app, "Direct", 47321);
			server.Pump(app, () => server.Hail != null && Main.ClientLog.Contains("\nConnected"));
			// The hail carries an int, 3, followed by the device model.
			Assert.Equal(3, server.Hail.ReadInt32());
			Assert.Equal(SystemInfo.deviceModel, server.Hail.ReadString());
			Assert.Contains("Attempting direct connect to 127.0.0.1", Main.ClientLog);
			Assert.Equal("Connected", ConnectSprite());

			OpenDashboard(false, app);
			foreach (string widget in new[] { "RPM", "Gear", "Speed" })
				Spawn(app, widget);
			app.Run("call EditMenuController EditMenuController.CloseEditMenu");
			server.Pump(app, () => server.Map.Rpm && server.Map.Gear && server.Map.MetersPerSecond);
			// No fuel readout was spawned, so the map leaves Fuel out.
			Assert.False(server.Map.Fuel);
			server.SendUpdate(Values());
			Until(app, () => Client.m_updateData.Rpm == 6400);

			string shown = app.Run("show Root/Page_001");
			Assert.Matches("RPM(.|\\n)*TextData TextMeshPro.text=\"6400\"", shown);
			Assert.Matches("Gear(.|\\n)*TextData TextMeshPro.text=\"2\"", shown);
			Assert.Matches("Speed(.|\\n)*TextData TextMeshPro.text=\"119\"", shown);
		}
		// Disposing the server shuts it down with the reason "Server stopped", which the client
		// writes to its log.
		Until(app, () => Main.ClientLog.Contains("Server stopped"));
		Assert.Contains("Server stopped", Main.ClientLog);
		Assert.DoesNotContain("FAILED", Main.ClientLog);
		app.Quit();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void TheRunningGameSetsFullDataModeThroughTheStore(bool owned)
	{
		var app = Start();
		if (owned) Own("ac_unlock");
		using (Server server = Connected(app, "Discover", 47322))
		{
			// A leading 2 followed by a GameType byte sets the running game, and that choice goes
			// through the store to decide full data mode.
			server.Send(m => { m.Write(2); m.Write((byte)GameType.AssettoCorsa); });
			Until(app, () => Global.RunningGame == GameType.AssettoCorsa);
			Assert.Equal(owned, Main.bFullDataMode);

			server.SendUpdate(Values());
			Until(app, () => Client.m_updateData.Rpm == 6400);
			Assert.Equal(2, Client.m_updateData.Gear);
			// Without the product, fuel reads 0 even though 20 was sent, while RPM and gear come
			// through unchanged.
			Assert.Equal(owned ? 20f : 0f, Client.m_updateData.Fuel);
			Assert.Contains("Found server at 127.0.0.1:47322 name: Test server", Main.ClientLog);
		}
		app.Quit();
	}

	[Fact]
	public void NextPageMessageTurnsThePage()
	{
		var app = Start();
		using (Server server = Connected(app, "Direct", 47323))
		{
			OpenDashboard(false, app);
			app.Run("call Root PageController.AddPage true");
			app.Run("call EditMenuController EditMenuController.CloseEditMenu");
			Assert.Equal(2, PageController.SelectedPage);
			// A bare 3 moves to the next page, which wraps from page 2 back to page 1.
			server.Send(m => m.Write(3));
			Until(app, () => PageController.SelectedPage == 1);
			Assert.Equal(1, PageController.SelectedPage);
			Assert.True(PageController.Pages[0].activeSelf);
			Assert.False(PageController.Pages[1].activeSelf);
		}
		app.Quit();
	}

	[Fact]
	public void StandingsFromTheServerAreListed()
	{
		var app = Start();
		using (Server server = Connected(app, "Direct", 47324))
		{
			server.Send(m =>
			{
				m.Write(4);
				// Bob comes first in the string but holds position 2, so the list is ordered by
				// position. The +0.200 gap matches Bob's 92.0 against Alice's 91.8.
				m.Write("@2|Bob|3|1|0.4|0.6|92.0|30.2|61.5|30.4|61.9|92.3|30.3|61.7@1|Alice|3|1|0.5|0|91.8|30.1|61.2|30.5|62|92.1|30.2|61.5");
			});
			Until(app, () => StandingsDataHelper.StandingsData.Count == 2);
			app.Frames(2);

			string shown = app.Run("show MainMenu/Standings");
			Assert.Matches("positionText Text.text=\"1\"\\s+nameText Text.text=\"Alice\"(.|\\n)*nameText Text.text=\"Bob\"(.|\\n)*gapText Text.text=\"\\+0.200\"", shown);

			// A phone with a decimal comma reads the server's dot times the same.
			CultureInfo culture = CultureInfo.CurrentCulture;
			// de-DE uses a decimal comma, so parsing with the current culture would misread 0.5
			// and 91.8.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			server.Send(m => { m.Write(4); m.Write("@1|Alice|4|1|0.5|0|91.8|30.1|61.2|30.5|62|92.1|30.2|61.5"); });
			Until(app, () => StandingsDataHelper.StandingsData.Count == 1);
			// The culture is restored before the assert, so a failing assert cannot leave it
			// changed for later tests.
			CultureInfo.CurrentCulture = culture;
			Assert.Equal((0.5f, 91.8f), (StandingsDataHelper.StandingsData[0].DistanceIntoLap, StandingsDataHelper.StandingsData[0].BestLap));
		}
		app.Quit();
	}

	[Fact]
	public void ConnectingWhereNothingListensFails()
	{
		var app = Start();
		Connect(app, "Direct", 47329);
		// Waits past the client's connect attempt, so both failure messages have been logged.
		app.Run("wait 5.5");
		Assert.Contains("No connection established.", Main.ClientLog);
		Assert.Contains("Connect attempt FAILED", Main.ClientLog);
		Assert.Equal("Disconnected", ConnectSprite());
		app.Run("call MainMenu/Connect Connect.OnConnectButton"); // a second press outside Discover only disconnects
		Assert.Null(Main.m_Client);
		app.Quit();
	}
}
