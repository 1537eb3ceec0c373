// Stands in for the Lidgren.Network library: client and server peers over plain UDP on loopback,
// with a small framing of its own (one packet kind byte, then the payload). No reliability or ordering.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Lidgren.Network
{
	public enum NetIncomingMessageType { ErrorMessage, StatusChanged, Data, DiscoveryRequest, DiscoveryResponse, VerboseDebugMessage, DebugMessage, WarningMessage }

	public enum NetConnectionStatus { InitiatedConnect, Connected, Disconnected }

	public enum NetDeliveryMethod { ReliableOrdered = 1 }

	public class NetPeerConfiguration
	{
		/// <summary>Where DiscoverLocalPeers sends its request (the real library broadcasts on the LAN).</summary>
		public static string DiscoveryAddress = "127.0.0.1";

		/// <summary>Local port Start binds (on 127.0.0.1); 0 takes a free one.</summary>
		public int Port;

		/// <summary>Seconds without any packet (or without an answer to a connect) before Disconnected.</summary>
		public float ConnectionTimeout = 5f;

		readonly HashSet<NetIncomingMessageType> enabled = new HashSet<NetIncomingMessageType> {
			NetIncomingMessageType.Data, NetIncomingMessageType.StatusChanged, NetIncomingMessageType.ErrorMessage,
			NetIncomingMessageType.WarningMessage, NetIncomingMessageType.DebugMessage };

		/// <summary>
		/// The app identifier is ignored here, so peers never check it against each other, unlike
		/// Lidgren, which turns away connects and discovery from a peer with a different
		/// identifier.
		/// </summary>
		public NetPeerConfiguration(string appIdentifier) { }

		public void EnableMessageType(NetIncomingMessageType type) { lock (enabled) enabled.Add(type); }

		internal bool IsEnabled(NetIncomingMessageType type) { lock (enabled) return enabled.Contains(type); }
	}

	public class NetConnection
	{
		internal NetConnection(IPEndPoint remote, NetConnectionStatus status) { RemoteEndPoint = remote; Status = status; }

		public IPEndPoint RemoteEndPoint { get; private set; }
		public NetConnectionStatus Status { get; internal set; }
		/// <summary>The hail the remote side sent with its connect (server side).</summary>
		public NetIncomingMessage RemoteHailMessage { get; internal set; }

		internal byte[] hail;
		internal DateTime started = DateTime.UtcNow, lastHeard = DateTime.UtcNow, lastSent = DateTime.UtcNow;
	}

	public class NetPeer
	{
		const byte PConnect = 1, PConnectOk = 2, PDisconnect = 3, PData = 4, PDiscoveryRequest = 5, PDiscoveryResponse = 6, PPing = 7;
		static readonly TimeSpan PingInterval = TimeSpan.FromSeconds(1);

		readonly NetPeerConfiguration config;
		readonly ConcurrentQueue<NetIncomingMessage> incoming = new ConcurrentQueue<NetIncomingMessage>();
		protected readonly List<NetConnection> connections = new List<NetConnection>(); // lock it to use it
		protected bool acceptsConnections;
		Socket socket;
		volatile bool running;

		public NetPeer(NetPeerConfiguration config) { this.config = config; }

		public void Start()
		{
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			socket.Bind(new IPEndPoint(IPAddress.Loopback, config.Port));
			running = true;
			new Thread(Run) { IsBackground = true, Name = "NetPeer" }.Start();
		}

		/// <summary>Tells every connection goodbye with the reason, then closes the socket.</summary>
		public void Shutdown(string bye)
		{
			if (!running)
				return;
			foreach (NetConnection c in Connections)
			{
				Send(PDisconnect, Bytes(m => m.Write(bye)), c);
				c.Status = NetConnectionStatus.Disconnected;
			}
			lock (connections) connections.Clear();
			running = false;
			socket.Close();
		}

		/// <summary>The bound local port (useful after Start with Port 0).</summary>
		public int Port { get { return ((IPEndPoint)socket.LocalEndPoint).Port; } }

		public NetIncomingMessage ReadMessage()
		{
			NetIncomingMessage im;
			return incoming.TryDequeue(out im) ? im : null;
		}

		/// <summary>
		/// This does nothing in this stub, so the message stays readable after the call; Lidgren
		/// puts it back into its pool for reuse.
		/// </summary>
		public void Recycle(NetIncomingMessage im) { }

		public NetOutgoingMessage CreateMessage() { return new NetOutgoingMessage(); }

		public List<NetConnection> Connections { get { lock (connections) return new List<NetConnection>(connections); } }

		public int ConnectionsCount { get { lock (connections) return connections.FindAll(c => c.Status == NetConnectionStatus.Connected).Count; } }

		public void DiscoverLocalPeers(int serverPort)
		{
			SendTo(PDiscoveryRequest, new byte[0], new IPEndPoint(IPAddress.Parse(NetPeerConfiguration.DiscoveryAddress), serverPort));
		}

		/// <summary>Answers a DiscoveryRequest; the asker gets a DiscoveryResponse with this payload.</summary>
		public void SendDiscoveryResponse(NetOutgoingMessage msg, IPEndPoint recipient) { SendTo(PDiscoveryResponse, msg.ToArray(), recipient); }

		/// <summary>
		/// The delivery method is ignored and the call gives no result. A recipient that is not
		/// Connected is dropped silently, whereas Lidgren's SendMessage returns a NetSendResult
		/// that reports the failure.
		/// </summary>
		public void SendMessage(NetOutgoingMessage msg, NetConnection recipient, NetDeliveryMethod method)
		{
			if (recipient.Status == NetConnectionStatus.Connected)
				Send(PData, msg.ToArray(), recipient);
		}

		protected NetConnection Open(IPEndPoint remote, byte[] hail)
		{
			NetConnection c;
			lock (connections)
			{
				c = connections.Find(x => x.RemoteEndPoint.Equals(remote));
				if (c != null)
					return c;
				c = new NetConnection(remote, NetConnectionStatus.InitiatedConnect) { hail = hail };
				connections.Add(c);
			}
			Send(PConnect, hail, c);
			return c;
		}

		void Run()
		{
			byte[] buffer = new byte[65536];
			while (running)
			{
				try
				{
					if (socket.Poll(100000, SelectMode.SelectRead))
					{
						EndPoint from = new IPEndPoint(IPAddress.Any, 0);
						int n = socket.ReceiveFrom(buffer, ref from);
						if (n > 0)
							Receive(buffer[0], (IPEndPoint)from, new ArraySegment<byte>(buffer, 1, n - 1).ToArray());
					}
					Heartbeat();
				}
				catch (SocketException) { }
				catch (NetException) { }
				catch (ObjectDisposedException) { return; }
			}
		}

		void Receive(byte kind, IPEndPoint from, byte[] payload)
		{
			NetConnection c;
			lock (connections) c = connections.Find(x => x.RemoteEndPoint.Equals(from));
			if (c != null)
				c.lastHeard = DateTime.UtcNow;
			switch (kind)
			{
				case PConnect:
					if (!acceptsConnections)
						break;
					if (c == null)
					{
						c = new NetConnection(from, NetConnectionStatus.Connected);
						c.RemoteHailMessage = new NetIncomingMessage(NetIncomingMessageType.Data, from, c, payload);
						lock (connections) connections.Add(c);
						Status(c, NetConnectionStatus.Connected, "Connected");
					}
					Send(PConnectOk, new byte[0], c);
					break;
				case PConnectOk:
					if (c != null && c.Status == NetConnectionStatus.InitiatedConnect)
					{
						c.Status = NetConnectionStatus.Connected;
						Status(c, NetConnectionStatus.Connected, "Connected");
					}
					break;
				case PDisconnect:
					if (c != null)
						Drop(c, new NetIncomingMessage(NetIncomingMessageType.Data, from, c, payload).ReadString());
					break;
				case PData:
					if (c != null && c.Status == NetConnectionStatus.Connected)
						Deliver(NetIncomingMessageType.Data, from, c, payload);
					break;
				case PDiscoveryRequest:
					Deliver(NetIncomingMessageType.DiscoveryRequest, from, null, payload);
					break;
				case PDiscoveryResponse:
					Deliver(NetIncomingMessageType.DiscoveryResponse, from, null, payload);
					break;
			}
		}

		// Resends a pending connect, pings live connections, and drops those that went silent.
		void Heartbeat()
		{
			DateTime now = DateTime.UtcNow;
			TimeSpan timeout = TimeSpan.FromSeconds(config.ConnectionTimeout);
			foreach (NetConnection c in Connections)
			{
				if (c.Status == NetConnectionStatus.InitiatedConnect)
				{
					if (now - c.started > timeout)
						Drop(c, "Failed to establish connection - no response from remote host");
					else if (now - c.lastSent > PingInterval)
						Send(PConnect, c.hail, c);
				}
				else if (now - c.lastHeard > timeout)
					Drop(c, "Connection timed out");
				else if (now - c.lastSent > PingInterval)
					Send(PPing, new byte[0], c);
			}
		}

		void Drop(NetConnection c, string reason)
		{
			lock (connections) connections.Remove(c);
			c.Status = NetConnectionStatus.Disconnected;
			Status(c, NetConnectionStatus.Disconnected, reason);
		}

		// A StatusChanged message carries the status byte, then the reason string.
		void Status(NetConnection c, NetConnectionStatus status, string reason)
		{
			Deliver(NetIncomingMessageType.StatusChanged, c.RemoteEndPoint, c, Bytes(m => { m.Write((byte)status); m.Write(reason); }));
		}

		void Deliver(NetIncomingMessageType type, IPEndPoint from, NetConnection c, byte[] payload)
		{
			if (config.IsEnabled(type))
				incoming.Enqueue(new NetIncomingMessage(type, from, c, payload));
		}

		static byte[] Bytes(Action<NetOutgoingMessage> write)
		{
			NetOutgoingMessage m = new NetOutgoingMessage();
			write(m);
			return m.ToArray();
		}

		void Send(byte kind, byte[] payload, NetConnection c)
		{
			c.lastSent = DateTime.UtcNow;
			SendTo(kind, payload, c.RemoteEndPoint);
		}

		void SendTo(byte kind, byte[] payload, IPEndPoint to)
		{
			if (!IPAddress.IsLoopback(to.Address))
				return; // this stand-in never sends off the machine
			byte[] packet = new byte[payload.Length + 1];
			packet[0] = kind;
			payload.CopyTo(packet, 1);
			try { socket.SendTo(packet, to); }
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}
	}

	public class NetClient : NetPeer
	{
		NetConnection server;

		public NetClient(NetPeerConfiguration config) : base(config) { }

		public NetConnection Connect(string host, int port, NetOutgoingMessage hailMessage)
		{
			IPAddress address = NetUtility.Resolve(host);
			if (address == null)
				throw new NetException("Could not resolve host " + host);
			return Connect(new IPEndPoint(address, port), hailMessage);
		}

		/// <summary>A connect while one is pending or up is ignored and returns that connection.</summary>
		public NetConnection Connect(IPEndPoint remoteEndPoint, NetOutgoingMessage hailMessage)
		{
			// This differs from Lidgren's NetClient, which logs a warning and returns null when a
			// connection already exists.
			if (server == null || server.Status == NetConnectionStatus.Disconnected)
				server = Open(remoteEndPoint, hailMessage.ToArray());
			return server;
		}

		public NetConnectionStatus ConnectionStatus { get { return server == null ? NetConnectionStatus.Disconnected : server.Status; } }

		public void SendMessage(NetOutgoingMessage msg, NetDeliveryMethod method)
		{
			if (server != null)
				SendMessage(msg, server, method);
		}
	}

	public class NetServer : NetPeer
	{
		public NetServer(NetPeerConfiguration config) : base(config) { acceptsConnections = true; }

		public void SendToAll(NetOutgoingMessage msg, NetDeliveryMethod method)
		{
			foreach (NetConnection c in Connections)
				SendMessage(msg, c, method);
		}
	}
}
