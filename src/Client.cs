/*
 * Routes telemetry from one chosen source into the static m_updateData. Mode is set before
 * Connect. Connect either starts a Lidgren client that discovers or directly connects to a dash
 * server, or starts a UDPListener together with the game-specific fetcher. Tick is then called
 * each frame: in server mode it drains the network message queue, and otherwise it passes the
 * newest listener bytes to the matching fetcher. Quit shuts down the client, clears the running
 * game, dismisses any fetchers and stops the listener.
 */
using UnityEngine;
using Lidgren.Network;
using Shared;
using System.Timers;
using System.Collections.Generic;

public class Client
{
    public enum ClientMode
    {
        Server,
        LFS_UDP,
        AC_UDP,
        PCARS_UDP,
        F1_2017
    }

    /// <summary>
    /// Static, so every Client and the rest of the program share one mode; Connect, Tick and
    /// IsConnected branch on it on every call.
    /// </summary>
    public static ClientMode Mode = ClientMode.Server;

    /// <summary>
    /// Written first in every hail message, ahead of the device model.
    /// </summary>
    private const int commsVersion = 3;

    NetClient m_client = null;
    private System.Timers.Timer aTimer;

    public static UpdateData m_updateData = new UpdateData();

    /// <summary>
    /// Set on the first Connected status, so that a later Disconnected is not logged as a failed
    /// attempt.
    /// </summary>
    bool bWasConnected = false;
    /// <summary>
    /// When true, ConnectToServer connects straight to the given address, and discovery responses
    /// are only logged, not followed.
    /// </summary>
    public static bool bDirectConnect = false;

	// UDP Listener class
	UDPListener _UDPlistener = null;

	PCarsFetcher _pCarsFetcher = null;
	ACDataFetcher _ACFetcher = null;
    CM_F12017_DataFetcher _cmF12017Fetcher = null;

	LFSDataFetcher _lfsFetcher = null;

    private void LogInfo(string log)
    {
        Main.Log(log, true);
    }

    /// <summary>
    /// Hail payload, written in this order: the int comms version, then the device model string.
    /// </summary>
    NetOutgoingMessage CreateHailMessage()
    {
        NetOutgoingMessage hailMessage = m_client.CreateMessage();
        hailMessage.Write (commsVersion);
        hailMessage.Write (SystemInfo.deviceModel);
        return hailMessage;
    }

    /// <summary>
    /// Port and address are passed on unchanged. LFS and F1 2017 use only the port, and PCARS
    /// listens on PCarsFetcher.Port instead.
    /// </summary>
    public void Connect(int port=9999, string ipaddress="")
    {
		if (Mode == ClientMode.Server)
            ConnectToServer(port, ipaddress);
		else if (Mode == ClientMode.LFS_UDP)
            Listen_LFS_UDP(port);
        else if (Mode == ClientMode.F1_2017)
            Listen_F12017_UDP(port);
        else if (Mode == ClientMode.AC_UDP)
            Listen_AC_UDP(ipaddress, port);
		else if (Mode == ClientMode.PCARS_UDP)
			Listen_PCARS_UDP(ipaddress, port);
    }

    public void ConnectToServer(int port=9999, string ipaddress="")
    {
        // Setup our client to enable DiscoveryResponse messages
        // This is how it detects the server
        NetPeerConfiguration config = new NetPeerConfiguration("DashServer");
        // Discovery responses must be enabled here, or the DiscoveryResponse case in
        // ReadIncommingMessages never receives them.
        config.EnableMessageType(NetIncomingMessageType.DiscoveryResponse);
        config.EnableMessageType(NetIncomingMessageType.Data);

        m_client = new NetClient(config);
        m_client.Start();

        if (bDirectConnect)
        {
            m_client.Connect(ipaddress, port, CreateHailMessage());
            LogInfo("Attempting direct connect to " + ipaddress);
        }
        else
        {
            // Broadcasts discovery on the port. The actual connection is made later in
            // ReadIncommingMessages, when a server answers.
            m_client.DiscoverLocalPeers(port);
            LogInfo("Attempting to discover server on port:" + port);
        }

        // One-shot check: CheckConnection stops the timer on its first run, so the status is
        // logged once, 2.5 s after the attempt starts. Elapsed is raised on a thread-pool thread,
        // not in the frame loop.
        aTimer = new System.Timers.Timer(2500);
        // Hook up the Elapsed event for the timer. 
        aTimer.Elapsed += new ElapsedEventHandler(CheckConnection);

        aTimer.Start();
    }

    private void CheckConnection(object source, ElapsedEventArgs e)
    {
        if (m_client.ConnectionStatus != NetConnectionStatus.Connected)
        {
            LogInfo("No connection established.");
        }

        aTimer.Stop();
    }

    public void Tick(float delta)
    {
        if (Mode == ClientMode.Server)
        {
            DataAccessor.SyncDataMap();
            ReadIncommingMessages();
        }
        else if (Mode == ClientMode.AC_UDP)
        {
            Read_AC_UDP();
        }
        else if (Mode == ClientMode.LFS_UDP)
            Read_LFS_UDP();
        else if (Mode == ClientMode.F1_2017)
            Read_F1_2017_UDP();
		else if (Mode == ClientMode.PCARS_UDP)
			Read_PCARS_UDP ();
    }

    private void ReadIncommingMessages()
    {
        NetIncomingMessage im;
        // Reads until the queue is empty, so every pending message is handled within one frame.
        // Each message is recycled back to the client after handling.
        while ((im = m_client.ReadMessage()) != null)
        {
            // handle incoming message
            switch (im.MessageType)
            {
                case NetIncomingMessageType.Data:
                    ReadMessage(im);
                    break;

                // handle custom messages
                case NetIncomingMessageType.DiscoveryResponse: // server responded, create a connection to it
                    LogInfo("Found server at " + im.SenderEndPoint + " name: " + im.ReadString());
                    if (bDirectConnect == false)
                    {
                        m_client.Connect(im.SenderEndPoint, CreateHailMessage());
                    }
                    break;

                case NetIncomingMessageType.StatusChanged:
                    // A status-change payload is a status byte followed by a reason string, read
                    // in that order.
                    NetConnectionStatus status = (NetConnectionStatus)im.ReadByte();
                    string reason = im.ReadString();
                    LogInfo(reason);
                    if (status == NetConnectionStatus.Connected)
                    {
                        bWasConnected = true;
                        // Every new connection clears the DataAccessor map.
                        DataAccessor.ClearMap();
                    }
                    else if (status == NetConnectionStatus.Disconnected && bWasConnected == false)
                        LogInfo("Connect attempt FAILED");
                    break;

                case NetIncomingMessageType.DebugMessage:
                case NetIncomingMessageType.VerboseDebugMessage:
                case NetIncomingMessageType.WarningMessage:
                case NetIncomingMessageType.ErrorMessage:
                    // print to log window
                    LogInfo(im.ReadString());
                    break;
                default:
                    LogInfo("Unhandled type: " + im.MessageType);
                    LogInfo(im.ReadString());
                    break;
            }
            m_client.Recycle(im);
        }
    }
	
	// This a local connection type
    private void ReadMessage(NetIncomingMessage msg)
    {
        // Every data message starts with an int32 type. 1 is a telemetry update, 2 is the running
        // game as a byte, 3 is next page and 4 is the standings string. Any other type is ignored
        // and its payload left unread.
        int messageType = msg.ReadInt32();

        if (messageType == 1)
        {
            MessageUpdate.Read(ref msg, ref m_updateData, Main.bFullDataMode);
        }
        else if (messageType == 2)
        {
            GameType game = (GameType)msg.ReadByte();
            Main.SetRunningGame(game, false);
        }
        else if (messageType == 3 )
        {
            PageController.NextPageStatic();
        }
        else if (messageType == 4)
            StandingsDataHelper.ParseStandingsData(msg.ReadString());
    }

    public NetOutgoingMessage CreateMessage()
    {
        return m_client.CreateMessage();
    }

    public void SendMessage(ref NetOutgoingMessage message)
    {
        // Messages are dropped while no connection is open; when one is open, delivery is reliable
        // and ordered.
        if(m_client.ConnectionsCount > 0)
            m_client.SendMessage(message, NetDeliveryMethod.ReliableOrdered);
    }

    public void Quit()
    {
        Debug.Log("Shutdown server");  

        // m_client stays null in the UDP modes, hence the check.
        if(m_client != null)
            m_client.Shutdown("Client shutdown");

		Main.SetRunningGame(GameType.None, false);

        // Fetchers are dismissed before the listener stops. The AC dismiss packet is sent through
        // the listener, so the listener must still exist at that point.
        if (_ACFetcher != null)
        {
            _ACFetcher.Dismiss();
            _ACFetcher = null;
        }

        if (_pCarsFetcher != null)
        {
            _pCarsFetcher.Dismiss(ref m_updateData);
            _pCarsFetcher = null;
        }

        if (_cmF12017Fetcher != null)
        {
            _cmF12017Fetcher.Dismiss(ref m_updateData);
            _cmF12017Fetcher = null;
        }

        if (_UDPlistener != null)
        {
            _UDPlistener.Stop();
            _UDPlistener = null;
        }
    }

    public bool IsConnected()
    {
        // In server mode this needs m_client to exist. In UDP modes it reports true as soon as a
        // listener exists, whether or not any data arrives.
        if (Mode == ClientMode.Server)
        {
            if (m_client.ConnectionStatus == NetConnectionStatus.Connected)
                return true;
            return false;
        }
        else
        {
            if (_UDPlistener != null)
                return true;
            return false;
        }
    }

    // **********************************************************************************************
    // *** PCARS STUFF ******************************************************************************
    // **********************************************************************************************

	public void Listen_PCARS_UDP(string ipAddress, int portNum)
	{
		Main.SetRunningGame (GameType.PCARS, false);

        _pCarsFetcher = new PCarsFetcher();

        // The listener binds to the fixed PCarsFetcher.Port rather than portNum.
        _UDPlistener = new UDPListener(PCarsFetcher.Port, string.Empty);
		_UDPlistener.StartListenThread ();
	}

	public void Read_PCARS_UDP()
	{
		if (_UDPlistener != null)
		{
			// An empty list means nothing new since the last call; only non-empty data reaches the
			// fetcher.
			List<byte> pLatestData = _UDPlistener.GetLatestBytes ();
			if (pLatestData.Count > 0)
            {
				_pCarsFetcher.ReadData (pLatestData.ToArray(), ref m_updateData);
			}
		}
	}

    // **********************************************************************************************
    // *** ASSETTO CORSA STUFF ***********************************************************************
    // **********************************************************************************************

	public void Listen_AC_UDP(string ipAddress, int portNum)
	{
        Main.SetRunningGame(GameType.AssettoCorsa_UDP, false);

        // The listener starts before the fetcher because the handshake thread sends and receives
        // through it. The ACDataFetcher constructor throws NetException for an unresolvable
        // address, and by then the listener is already running.
        _UDPlistener = new UDPListener(portNum, string.Empty);
        _UDPlistener.StartListenThread();

        _ACFetcher = null;
        _ACFetcher = new ACDataFetcher(_UDPlistener, ipAddress);
        _ACFetcher.StartHandshakeThread();
	}

	public void Read_AC_UDP()
	{
		if (_UDPlistener != null && _ACFetcher != null)
		{
            // Data is ignored until a handshake reply sets bConnected.
            if (!_ACFetcher.bConnected)
            {
                return;
            }

            List<byte> pLatestData = _UDPlistener.GetLatestBytes();
            if (pLatestData.Count > 0)
            {
                _ACFetcher.ReadData(pLatestData.ToArray(), ref m_updateData);
            }
            else if (pLatestData.Count == 0 && _ACFetcher.bConnected)
            {
                // When no new bytes arrive while connected, CheckSession uses the time since the
                // last update to decide whether to restart the handshake.
                _ACFetcher.CheckSession();
            }
		}
	}

    //**********************************************************************************************
    // *** F1 2017 STUFF ******************************************************************************
    // **********************************************************************************************

    public void Listen_F12017_UDP(int portNum)
    {
        Main.SetRunningGame(GameType.F1_2017, false);
        _cmF12017Fetcher = new CM_F12017_DataFetcher();
        _UDPlistener = new UDPListener(portNum, string.Empty);
        _UDPlistener.StartListenThread();
    }

    public void Read_F1_2017_UDP()
    {
        if (_UDPlistener != null)
        {

            List<byte> pLatestData = _UDPlistener.GetLatestBytes();
            if (pLatestData.Count > 0)
            {
                // Relies on Listen_F12017_UDP having created the fetcher together with the
                // listener.
                _cmF12017Fetcher.ReadData(pLatestData.ToArray(), ref m_updateData);
            }
        }
    }

    //**********************************************************************************************
    // *** LFS STUFF *********************************************************************************
    // **********************************************************************************************

	public void Listen_LFS_UDP(int portNum)
	{
		_UDPlistener = new UDPListener(portNum, string.Empty);
		_UDPlistener.StartListenThread ();
		
		// The fetcher is created lazily on the next Read_LFS_UDP call, so each listen starts with
		// a fresh instance.
		_lfsFetcher = null;

        Main.SetRunningGame(GameType.LFS, false);
	}

	public void Read_LFS_UDP()
	{
		if (_lfsFetcher == null)
			_lfsFetcher = new LFSDataFetcher();

		if (_UDPlistener != null)
		{
			List<byte> pLatestData = _UDPlistener.GetLatestBytes ();
			if (pLatestData.Count > 0)
            {
				_lfsFetcher.ReadData (pLatestData.ToArray(), ref m_updateData);
			}
		}
	}
}
