using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Shared;
using System.Timers;
using Lidgren.Network;

/// <summary>
/// Implements AC's UDP session: repeat the handshake until a reply arrives, then subscribe and read
/// car telemetry packets.
/// </summary>
public class ACDataFetcher
{
    /// <summary>
    /// Handshake and dismiss packets always go to this fixed port, whatever port the listener uses.
    /// </summary>
    const int _ACInputPort = 9996;
    string _ACIpAddress = string.Empty;

	public bool bConnected = false;

    public bool bAttempHandshake = false;
	private Thread m_HandshakeThread;

    string _currentCar = string.Empty;
    float _maxRPM = 0.0f;

    UDPListener _uDPListener = null;

    public ACDataFetcher(UDPListener uDPListener, string ipAddress)
    {
        // Resolving only checks the host. The original string, not the resolved address, is kept
        // and used for sending.
        IPAddress hostAddress = NetUtility.Resolve(ipAddress);
        if (hostAddress == null)
            throw new NetException("Could not resolve host");

        _uDPListener = uDPListener;

        _ACIpAddress = ipAddress;
    }

	public void StartHandshakeThread()
	{
		// Pauses the listener's receive loop so the reply is read by ReceivePacket in
		// SendHandshake. SendHandshake unpauses it once a reply comes.
		_uDPListener.bPauseListener = true;

		bAttempHandshake = true;

        // Set up named delegate as ThreadStart to listen for instructions
		m_HandshakeThread = new Thread( new ThreadStart( HandshakeLoop ));
		m_HandshakeThread.IsBackground = true;
        m_HandshakeThread.Name = "ACHandshake";
		m_HandshakeThread.Start();
	}
	
	private void HandshakeLoop()
	{
		while(bAttempHandshake)
		{
			// Retries once per second. A successful SendHandshake clears bAttempHandshake, which
			// ends the loop.
			Thread.Sleep(1000);
            
			SendHandshake();
		}
	}
	
	public void StopHandshakeThread()
	{
		bAttempHandshake = false;

		if (m_HandshakeThread != null)
		{
			Main.Log("StopHandshakeThread", true);
			m_HandshakeThread.Join();
		}
	}

	public bool SendHandshake()
    {
		PacketReaders.handshake handshakeData;
        handshakeData = new PacketReaders.handshake();
        // identifier and version are fixed. operationId selects the command: 0 subscribes, 1
        // starts, 3 dismisses.
        handshakeData.identifier = 3;
        handshakeData.version = 1;
        handshakeData.operationId = 0;		// 0 // SUBSRIBE_UPDATE
		_uDPListener.SendPacket(_ACIpAddress, _ACInputPort, DataFormatHelper.StructureToByteArray(handshakeData));

        byte[] responseData = _uDPListener.ReceivePacket();
        if (responseData.Length == 0)
            return false;

        bAttempHandshake = false;
        bConnected = true;

        Main.Log("Received handshake response", true);
        // convert bytes to structure
        PacketReaders.handshackerResponse data = DataFormatHelper.ByteArrayToStructure<PacketReaders.handshackerResponse>(responseData);
        // The car name is a fixed-size char array padded with NULs.
        _currentCar = new string(data.carName).TrimEnd( new char[]{'\0'} );
        // Remove last charater, never know why this is needed. Does mean that if you have a car called Joe and nothing else it will all break. Who'd have just a name? Easy fix.
        _currentCar = _currentCar.Substring(0, _currentCar.Length - 1);

        // The same packet is sent again with operationId 1 to start the stream.
        handshakeData.operationId = 1;      // 1 // START
        _uDPListener.SendPacket(_ACIpAddress, _ACInputPort, DataFormatHelper.StructureToByteArray(handshakeData));
        _uDPListener.bPauseListener = false;

        return true;
	}
	
    public void Dismiss()
    {
        bConnected = false;

		PacketReaders.handshake handShake = new PacketReaders.handshake();
        handShake.identifier = 3;
		handShake.version			= 1;
		handShake.operationId		= 3;
		
		_uDPListener.SendPacket( _ACIpAddress, _ACInputPort, DataFormatHelper.StructureToByteArray( handShake ) );
		StopHandshakeThread();
	}

    public void ReadData(byte[] latestData, ref UpdateData updateData)
    {
        // convert bytes to structure
        PacketReaders.RTCarInfo data = DataFormatHelper.ByteArrayToStructure<PacketReaders.RTCarInfo>(latestData);

        // The raw gear is offset by one from the display gear; e.g. raw 2 shows as 1.
        updateData.Gear = data.gear - 1;
        updateData.MetersPerSecond = data.speed_Ms;

        updateData.Rpm = (int)data.engineRPM;
        updateData.CarModel = _currentCar;
        // Max RPM is the highest value seen since the last reset, so the rev range grows as the
        // engine is pushed. Only ResetValues clears it.
        if (data.engineRPM > _maxRPM)
            _maxRPM = data.engineRPM;
        updateData.MaxRPM = (int)_maxRPM;
		
		if (Main.bFullDataMode)
        {
            updateData.PitLimiterOn = data.isInPit;

			// Lap times arrive in milliseconds; e.g. 83456 becomes 83.456 s.
			updateData.LapTimeCurrentF			= data.lapTime / 1000f;
            updateData.lapTimePrevious			= data.lastLap / 1000f;
            updateData.lapTimeBest				= data.bestLap / 1000f;
            updateData.CompletedLaps			= data.lapCount;
            updateData.Throttle					= data.gas;
            updateData.Brake					= data.brake;
            // The clutch is inverted; e.g. raw 0.2 becomes 0.8.
            updateData.Clutch					= 1f - data.clutch;
            updateData.Steering					= -data.steer;
			updateData.TCActive					= data.isTcInAction;
			updateData.ABSActive				= data.isAbsInAction;
        }
    }

    public void CheckSession()
    {
        // Sometimes data just stops arriving for a while so try a new handshake if it's more than 5 seconds between data updates
        if (((DateTime.Now) - UDPListener.LastUpdate).TotalSeconds < 5)
           return;
       
		// The silence drops to unconnected, clears the learned max RPM, and restarts the
		// handshake loop, which pauses the listener before it sends.
		bConnected = false;
        ResetValues();
        StartHandshakeThread();
    }

	void ResetValues()
    {
        _maxRPM = 0.0f;
    }
}
