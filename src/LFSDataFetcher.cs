/*
 * Decodes OutGauge datagrams into UpdateData, one per call. Maximum RPM is not read from the
 * packet. Instead it is looked up in a fixed table keyed by the trimmed car code, which the
 * constructor builds once.
 */
using Shared;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LFSDataFetcher
{
    Dictionary<string, int> RPMTable = new Dictionary<string, int>();

    public LFSDataFetcher()
    {
        InitRPMTable();
    }

    void InitRPMTable()
    {
        // Cleared first, so that a repeated call does not throw on duplicate keys from Add.
        RPMTable.Clear();
        // Road Cars!
        RPMTable.Add("UF1", 6983);  // UF 1000
        RPMTable.Add("XFG", 7978);  // XFG
        RPMTable.Add("XRG", 6980);  // XRG
        RPMTable.Add("LX4", 8490);  // LX4
        RPMTable.Add("LX6", 8975);  // LX6
        RPMTable.Add("RB4", 7480);  // RB4
        RPMTable.Add("FXO", 7482);  // FXO
        RPMTable.Add("XRT", 7480);  // XRT
        RPMTable.Add("RAC", 6985);  // RAC
        RPMTable.Add("FZ5", 7971);  // FZ50
        RPMTable.Add("UFR", 8978);  // UFR
        RPMTable.Add("XFR", 7979);  // XFR
        RPMTable.Add("FXR", 7492);  // FXR
        RPMTable.Add("XRR", 7492);  // XRR
        RPMTable.Add("FZR", 8474);  // FZR
        // Race Cars!
        RPMTable.Add("MRT", 12917);     // MRT5
        RPMTable.Add("FBM", 9179);      // FBM
        RPMTable.Add("FOX", 7481);      // FOX
        RPMTable.Add("FO8", 9476);      // FO8
        RPMTable.Add("BF1", 19912);     // Beetle
    }

    public void ReadData(byte[] latestData, ref UpdateData updateData)
    {
        // convert bytes to structure
        PacketReaders.OutGaugePack data = DataFormatHelper.ByteArrayToStructure<PacketReaders.OutGaugePack>(latestData);

        updateData.Gear = data.Gear - 1;
        updateData.Rpm = (int)data.RPM;
        updateData.MetersPerSecond = data.Speed;
        // Fuel is multiplied by 100 against a fixed capacity of 100, so 0.4 becomes 40 of 100.
        updateData.Fuel = data.Fuel * 100;
        updateData.FuelCapacity = 100;

        string car = new string(data.Car);
        // NUL padding is trimmed so the code can match the table keys. An unknown car leaves
        // MaxRPM at its previous value.
        car = car.Trim(new char[] { '\0' });
        if (RPMTable.ContainsKey(car))
        {
            updateData.MaxRPM = RPMTable[car];
        }

        updateData.Throttle = data.Throttle;
        updateData.Brake = data.Brake;
        updateData.Clutch = data.Clutch;
    }
}
