using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Listens for a game's UDP telemetry on a background thread and keeps only the newest datagram.
/// The same socket sends, so replies come back to the listening port.
/// </summary>
public class UDPListener
{
	/// <summary>
	/// Time of the last datagram received by any listener.
	/// </summary>
	public static DateTime LastUpdate;

	/// <summary>
	/// While set, the listen thread leaves the socket alone so ReceivePacket gets the next datagram.
	/// </summary>
	public volatile bool bPauseListener = false;

	const int ReceiveTimeoutMs = 1000;

	Socket _socket;
	Thread _thread;
	volatile bool _running;
	readonly object _lock = new object();
	byte[] _latest;

	/// <summary>
	/// Binds the port on ipAddress, or on every address when ipAddress is empty.
	/// </summary>
	public UDPListener(int port, string ipAddress)
	{
		IPAddress address = string.IsNullOrEmpty(ipAddress) ? IPAddress.Any : IPAddress.Parse(ipAddress);
		_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
		// Ends a receive whose datagram another thread took between Poll and ReceiveFrom.
		_socket.ReceiveTimeout = ReceiveTimeoutMs;
		_socket.Bind(new IPEndPoint(address, port));
	}

	public void StartListenThread()
	{
		_running = true;
		_thread = new Thread(ListenLoop);
		_thread.IsBackground = true;
		_thread.Name = "UDPListener";
		_thread.Start();
	}

	public void Stop()
	{
		_running = false;
		_socket.Close();
		if (_thread != null && _thread != Thread.CurrentThread)
			_thread.Join(ReceiveTimeoutMs);
	}

	void ListenLoop()
	{
		while (_running)
		{
			if (bPauseListener)
			{
				Thread.Sleep(10);
				continue;
			}
			byte[] data = Receive(100);
			if (data.Length == 0)
				continue;
			lock (_lock)
			{
				_latest = data;
			}
		}
	}

	/// <summary>
	/// The newest datagram since the last call, or an empty list when none came.
	/// </summary>
	public List<byte> GetLatestBytes()
	{
		lock (_lock)
		{
			List<byte> result = _latest == null ? new List<byte>() : new List<byte>(_latest);
			_latest = null;
			return result;
		}
	}

	public void SendPacket(string ip, int port, byte[] data)
	{
		IPAddress address;
		if (!IPAddress.TryParse(ip, out address))
			address = Array.Find(Dns.GetHostAddresses(ip), a => a.AddressFamily == AddressFamily.InterNetwork);
		_socket.SendTo(data, new IPEndPoint(address, port));
	}

	/// <summary>
	/// Waits up to a second for one datagram; an empty array when none came.
	/// </summary>
	public byte[] ReceivePacket()
	{
		return Receive(ReceiveTimeoutMs);
	}

	byte[] Receive(int timeoutMs)
	{
		try
		{
			if (!_socket.Poll(timeoutMs * 1000, SelectMode.SelectRead))
				return new byte[0];
			byte[] buffer = new byte[65536];
			EndPoint from = new IPEndPoint(IPAddress.Any, 0);
			int count = _socket.ReceiveFrom(buffer, ref from);
			LastUpdate = DateTime.Now;
			Array.Resize(ref buffer, count);
			return buffer;
		}
		catch (SocketException)
		{
			return new byte[0];
		}
		catch (ObjectDisposedException)
		{
			return new byte[0];
		}
	}
}
