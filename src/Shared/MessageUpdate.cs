/*
 * Serializes an UpdateData value into a Lidgren message and reads it back. The sender writes a
 * fixed header of car model, session type and out-lap flag, then the map's version, then each
 * field whose flag is set in the UpdateDataMap in a fixed order. Three arrays follow last, each as
 * a byte count and then raw bytes. The reader mirrors that order using its own static map, stops
 * if the version differs, and stops after gear when full data is off. Nothing on the wire names a
 * field, so both maps and both orders must match exactly.
 */
using System;
using System.Runtime.InteropServices;
using Lidgren.Network;

namespace Shared
{
    #region Sender
    /// <summary>
    /// Write and Read form a pair: any change to a field's presence, position or type in one must
    /// be made in the same place in the other.
    /// </summary>
    public static class MessageUpdate
    {
        public static void Write(ref NetOutgoingMessage outMessage, ref UpdateData updateData, ref UpdateDataMap UdataMap)
        {
            // A leading int 1 goes before the header; Read starts at the car model, so this
            // integer must already be consumed when Read is called.
            int val = 1;
            outMessage.Write(val);
            // These three header fields go into every message, whatever the map's flags say.
            outMessage.Write(updateData.CarModel);
            outMessage.Write(updateData.SessionType);
            outMessage.Write(updateData.OutLap);

            // The version travels ahead of the flagged fields so the reader can refuse a layout
            // its map does not describe.
            outMessage.Write(UdataMap.Version);

            // Each field is written only when its flag is set; this method does not write the
            // flags, so the receiving map must hold the same ones.
            if (UdataMap.MaxRPM)
            {
                // The Write overload is picked by the field's C# type, which sets how many bits go
                // out; Read must use the reader of the same type, here ReadInt32.
                outMessage.Write(updateData.MaxRPM);
            }
            if (UdataMap.Rpm)
            {
                outMessage.Write(updateData.Rpm);
            }
            if (UdataMap.MetersPerSecond)
            {
                outMessage.Write(updateData.MetersPerSecond);
            }
            if (UdataMap.Gear)
            {
                outMessage.Write(updateData.Gear);
            }
            // MaxRPM, Rpm, MetersPerSecond and Gear come first because a reader without full data
            // stops after Gear; everything from here on is read only in full data mode.
            if (UdataMap.FuelCapacity)
            {
                outMessage.Write(updateData.FuelCapacity);
            }
            if (UdataMap.NumberOfCars)
            {
                outMessage.Write(updateData.NumberOfCars);
            }
            if (UdataMap.Fuel)
            {
                outMessage.Write(updateData.Fuel);
            }
            if (UdataMap.PitLimiterOn)
            {
                // Lidgren writes a bool as a single bit, so later fields need not start on a byte
                // boundary.
                outMessage.Write(updateData.PitLimiterOn);
            }
            if (UdataMap.Headlights)
            {
                outMessage.Write(updateData.Headlights);
            }
            if (UdataMap.DRS)
            {
                outMessage.Write(updateData.DRS);
            }
            if (UdataMap.DRSNum)
            {
                outMessage.Write(updateData.DRSNum);
            }
            if (UdataMap.PTP)
            {
                outMessage.Write(updateData.PTP);
            }
            if (UdataMap.PTPNum)
            {
                outMessage.Write(updateData.PTPNum);
            }
            if (UdataMap.BrakeBias)
            {
                outMessage.Write(updateData.BrakeBias);
            }
            if (UdataMap.LapTimeCurrentF)
            {
                // The two current lap time fields differ in type: the first is read back as a
                // float, the second as a string.
                outMessage.Write(updateData.LapTimeCurrentF);
            }
            if (UdataMap.LapTimeCurrentS)
            {
                outMessage.Write(updateData.LapTimeCurrentS);
            }
            if (UdataMap.lapTimePrevious)
            {
                outMessage.Write(updateData.lapTimePrevious);
            }
            if (UdataMap.lapTimeBest)
            {
                outMessage.Write(updateData.lapTimeBest);
            }
            if (UdataMap.CurrentSector)
            {
                outMessage.Write(updateData.CurrentSector);
            }
            if (UdataMap.SplitTimePB)
            {
                outMessage.Write(updateData.SplitTimePB);
            }
            if (UdataMap.SplitTimeSessionBest)
            {
                outMessage.Write(updateData.SplitTimeSessionBest);
            }
            if (UdataMap.SplitTimeOptimal)
            {
                outMessage.Write(updateData.SplitTimeOptimal);
            }
            if (UdataMap.Delta)
            {
                outMessage.Write(updateData.Delta);
            }
            if (UdataMap.TotalLaps)
            {
                outMessage.Write(updateData.TotalLaps);
            }
            if (UdataMap.CompletedLaps)
            {
                outMessage.Write(updateData.CompletedLaps);
            }
            if (UdataMap.Position)
            {
                outMessage.Write(updateData.Position);
            }
            if (UdataMap.PlayerDistanceIntoLap)
            {
                outMessage.Write(updateData.PlayerDistanceIntoLap);
            }
            if (UdataMap.SessionTimeLeft)
            {
                outMessage.Write(updateData.SessionTimeLeft);
            }
            if (UdataMap.Throttle)
            {
                outMessage.Write(updateData.Throttle);
            }
            if (UdataMap.Brake)
            {
                outMessage.Write(updateData.Brake);
            }
            if (UdataMap.Clutch)
            {
                outMessage.Write(updateData.Clutch);
            }
            if (UdataMap.Steering)
            {
                outMessage.Write(updateData.Steering);
            }
            if (UdataMap.Flag)
            {
                // Flag is narrowed to one byte on the wire and cast back to FlagType in Read, so
                // its values must fit in a byte.
                outMessage.Write((byte)updateData.Flag);
            }
            if (UdataMap.AmbientTemperature)
            {
                outMessage.Write(updateData.AmbientTemperature);
            }
            if (UdataMap.TrackTemperature)
            {
                outMessage.Write(updateData.TrackTemperature);
            }
            if (UdataMap.OilTemp)
            {
                outMessage.Write(updateData.OilTemp);
            }
            if (UdataMap.WaterTemp)
            {
                outMessage.Write(updateData.WaterTemp);
            }
            // The four corners keep the order FL, FR, RL, RR for tyre temperature, brake
            // temperature, wear and pressure, and Read follows the same order.
            if (UdataMap.TyreTemp_FL)
            {
                outMessage.Write(updateData.TyreTemp_FL);
            }
            if (UdataMap.TyreTemp_FR)
            {
                outMessage.Write(updateData.TyreTemp_FR);
            }
            if (UdataMap.TyreTemp_RL)
            {
                outMessage.Write(updateData.TyreTemp_RL);
            }
            if (UdataMap.TyreTemp_RR)
            {
                outMessage.Write(updateData.TyreTemp_RR);
            }
            if (UdataMap.BrakeTemp_FL)
            {
                outMessage.Write(updateData.BrakeTemp_FL);
            }
            if (UdataMap.BrakeTemp_FR)
            {
                outMessage.Write(updateData.BrakeTemp_FR);
            }
            if (UdataMap.BrakeTemp_RL)
            {
                outMessage.Write(updateData.BrakeTemp_RL);
            }
            if (UdataMap.BrakeTemp_RR)
            {
                outMessage.Write(updateData.BrakeTemp_RR);
            }
            if (UdataMap.TyreWear_FL)
            {
                outMessage.Write(updateData.TyreWear_FL);
            }
            if (UdataMap.TyreWear_FR)
            {
                outMessage.Write(updateData.TyreWear_FR);
            }
            if (UdataMap.TyreWear_RL)
            {
                outMessage.Write(updateData.TyreWear_RL);
            }
            if (UdataMap.TyreWear_RR)
            {
                outMessage.Write(updateData.TyreWear_RR);
            }
            if (UdataMap.TyrePressure_FL)
            {
                outMessage.Write(updateData.TyrePressure_FL);
            }
            if (UdataMap.TyrePressure_FR)
            {
                outMessage.Write(updateData.TyrePressure_FR);
            }
            if (UdataMap.TyrePressure_RL)
            {
                outMessage.Write(updateData.TyrePressure_RL);
            }
            if (UdataMap.TyrePressure_RR)
            {
                outMessage.Write(updateData.TyrePressure_RR);
            }
            //-------
            if (UdataMap.LitresPerLap)
            {
                // This block keeps the same flag-per-field pattern; a new field must go into the
                // same slot in Read.
                outMessage.Write(updateData.LitresPerLap);
            }
            if (UdataMap.TimePerLitre)
            {
                outMessage.Write(updateData.TimePerLitre);
            }
            if (UdataMap.LitresLastLap)
            {
                outMessage.Write(updateData.LitresLastLap);
            }
            if (UdataMap.BatteryCharge)
            {
                outMessage.Write(updateData.BatteryCharge);
            }
            if (UdataMap.BatteryAllocation)
            {
                outMessage.Write(updateData.BatteryAllocation);
            }
            if (UdataMap.TCActive)
            {
                outMessage.Write(updateData.TCActive);
            }
            if (UdataMap.ABSActive)
            {
                outMessage.Write(updateData.ABSActive);
            }
            if (UdataMap.MaxTurboBoost)
            {
                outMessage.Write(updateData.MaxTurboBoost);
            }
            if (UdataMap.TurboBoost)
            {
                outMessage.Write(updateData.TurboBoost);
            }

            //----- Arrays
            if (UdataMap.Driver_Deltas)
            {
                // Each array goes out as an int byte count and, only when that count is above
                // zero, exactly that many raw bytes; for example, 20 four-byte values are sent as
                // 80 followed by 80 bytes, and a count of 0 sends just the int.
                outMessage.Write(updateData.Driver_Deltas_Size);
                if (updateData.Driver_Deltas_Size>0)
                {
                    byte[] byteArray = CopyToByteArray(updateData.Driver_Deltas_Size, updateData.Driver_Deltas);
                    // Offset and count here are in bytes, matching the size written just before.
                    outMessage.Write(byteArray, 0, updateData.Driver_Deltas_Size);
                }
            }
            if (UdataMap.Driver_DistanceIntoLap)
            {
                outMessage.Write(updateData.Driver_DistanceIntoLap_Size);
                if (updateData.Driver_DistanceIntoLap_Size > 0)
                {
                    byte[] byteArray = CopyToByteArray(updateData.Driver_DistanceIntoLap_Size, updateData.Driver_DistanceIntoLap);
                    outMessage.Write(byteArray, 0, updateData.Driver_DistanceIntoLap_Size);
                }
            }
            // Same layout as the deltas block: byte count, then the bytes only when the count is
            // positive.
            if (UdataMap.Driver_CompletedLaps)
            {
                outMessage.Write( updateData.Driver_CompletedLaps_Size);
                if (updateData.Driver_CompletedLaps_Size>0)
                {
                    byte[] byteArray = CopyToByteArray(updateData.Driver_CompletedLaps_Size, updateData.Driver_CompletedLaps);
                    outMessage.Write(byteArray, 0, updateData.Driver_CompletedLaps_Size);
                }
            }
        }

        /// <summary>
        /// Copies the first byteSize bytes of a primitive array into a new byte array;
        /// Buffer.BlockCopy counts bytes and accepts only arrays of primitive types, so T must be
        /// one. Returns null for zero or a negative size, which the callers above never pass. A
        /// byteSize larger than the source array makes BlockCopy throw.
        /// </summary>
        private static byte[] CopyToByteArray<T>(int byteSize, T[] sourceArray)
        {
            if (byteSize <= 0)
            {
                return null;
            }
            byte[] byteArray = new byte[byteSize];
            Buffer.BlockCopy(sourceArray, 0, byteArray, 0, byteSize);

            return byteArray;
        }
        #endregion

        #region Reader
        /// <summary>
        /// The reader's own map, shared by every Read call; it must carry the same flags and
        /// version as the sender's map, or values land in the wrong fields.
        /// </summary>
        static public UpdateDataMap UdataMap = new UpdateDataMap();
        /// <summary>
        /// Fills updateData in place, in the exact order Write used. Fields whose flag is off, and
        /// every field past the point where it returns, keep their previous values.
        /// </summary>
        public static void Read(ref NetIncomingMessage inMessage, ref UpdateData updateData, bool bFullData)
        {
            // The header is read before the version check, so car model, session type and out-lap
            // are updated even from a message whose version does not match.
            updateData.CarModel = inMessage.ReadString();
            updateData.SessionType = inMessage.ReadInt32();
            updateData.OutLap = inMessage.ReadBoolean();

            // A version that differs from the local map's ends reading after the header, leaving
            // every flagged field unchanged.
            byte Version = inMessage.ReadByte();
            if (Version != UdataMap.Version)
            {
                return;
            }
            if (UdataMap.MaxRPM)
            {
                updateData.MaxRPM = inMessage.ReadInt32();
            }
            if (UdataMap.Rpm)
            {
                updateData.Rpm = inMessage.ReadInt32();
            }
            if (UdataMap.MetersPerSecond)
            {
                updateData.MetersPerSecond = inMessage.ReadFloat();
            }
            if (UdataMap.Gear)
            {
                updateData.Gear = inMessage.ReadInt32();
            }
            // Without full data only the header, version and the first four flagged fields are
            // read; the rest of the message is left unread.
            if (!bFullData)
            {
                return;
            }
            if (UdataMap.FuelCapacity)
            {
                updateData.FuelCapacity = inMessage.ReadFloat();
            }
            if (UdataMap.NumberOfCars)
            {
                updateData.NumberOfCars = inMessage.ReadInt32();
            }
            if (UdataMap.Fuel)
            {
                updateData.Fuel = inMessage.ReadFloat();
            }
            if (UdataMap.PitLimiterOn)
            {
                updateData.PitLimiterOn = inMessage.ReadBoolean();
            }
            if (UdataMap.Headlights)
            {
                // ReadBoolean takes the single bit written for this field.
                updateData.Headlights = inMessage.ReadBoolean();
            }
            if (UdataMap.DRS)
            {
                updateData.DRS = inMessage.ReadInt32();
            }
            if (UdataMap.DRSNum)
            {
                updateData.DRSNum = inMessage.ReadInt32();
            }
            if (UdataMap.PTP)
            {
                updateData.PTP = inMessage.ReadInt32();
            }
            if (UdataMap.PTPNum)
            {
                updateData.PTPNum = inMessage.ReadInt32();
            }
            if (UdataMap.BrakeBias)
            {
                updateData.BrakeBias = inMessage.ReadFloat();
            }
            if (UdataMap.LapTimeCurrentF)
            {
                updateData.LapTimeCurrentF = inMessage.ReadFloat();
            }
            if (UdataMap.LapTimeCurrentS)
            {
                // ReadString pairs with Write(string), so the sender's field under this flag must
                // be a string.
                updateData.LapTimeCurrentS = inMessage.ReadString();
            }
            if (UdataMap.lapTimePrevious)
            {
                updateData.lapTimePrevious = inMessage.ReadFloat();
            }
            if (UdataMap.lapTimeBest)
            {
                updateData.lapTimeBest = inMessage.ReadFloat();
            }
            if (UdataMap.CurrentSector)
            {
                updateData.CurrentSector = inMessage.ReadInt32();
            }
            if (UdataMap.SplitTimePB)
            {
                updateData.SplitTimePB = inMessage.ReadFloat();
            }
            if (UdataMap.SplitTimeSessionBest)
            {
                updateData.SplitTimeSessionBest = inMessage.ReadFloat();
            }
            if (UdataMap.SplitTimeOptimal)
            {
                updateData.SplitTimeOptimal = inMessage.ReadFloat();
            }
            if (UdataMap.Delta)
            {
                updateData.Delta = inMessage.ReadFloat();
            }
            if (UdataMap.TotalLaps)
            {
                updateData.TotalLaps = inMessage.ReadInt32();
            }
            if (UdataMap.CompletedLaps)
            {
                updateData.CompletedLaps = inMessage.ReadInt32();
            }
            if (UdataMap.Position)
            {
                updateData.Position = inMessage.ReadInt32();
            }
            if (UdataMap.PlayerDistanceIntoLap)
            {
                updateData.PlayerDistanceIntoLap = inMessage.ReadFloat();
            }
            if (UdataMap.SessionTimeLeft)
            {
                updateData.SessionTimeLeft = inMessage.ReadFloat();
            }
            if (UdataMap.Throttle)
            {
                updateData.Throttle = inMessage.ReadFloat();
            }
            if (UdataMap.Brake)
            {
                updateData.Brake = inMessage.ReadFloat();
            }
            if (UdataMap.Clutch)
            {
                updateData.Clutch = inMessage.ReadFloat();
            }
            if (UdataMap.Steering)
            {
                updateData.Steering = inMessage.ReadFloat();
            }
            if (UdataMap.Flag)
            {
                // The byte is cast straight to FlagType, and a byte with no named member still
                // becomes a FlagType value without error.
                updateData.Flag = (FlagType)inMessage.ReadByte();
            }
            if (UdataMap.AmbientTemperature)
            {
                updateData.AmbientTemperature = inMessage.ReadFloat();
            }
            if (UdataMap.TrackTemperature)
            {
                updateData.TrackTemperature = inMessage.ReadFloat();
            }
            if (UdataMap.OilTemp)
            {
                updateData.OilTemp = inMessage.ReadFloat();
            }
            if (UdataMap.WaterTemp)
            {
                updateData.WaterTemp = inMessage.ReadFloat();
            }
            if (UdataMap.TyreTemp_FL)
            {
                updateData.TyreTemp_FL = inMessage.ReadFloat();
            }
            if (UdataMap.TyreTemp_FR)
            {
                updateData.TyreTemp_FR = inMessage.ReadFloat();
            }
            if (UdataMap.TyreTemp_RL)
            {
                updateData.TyreTemp_RL = inMessage.ReadFloat();
            }
            if (UdataMap.TyreTemp_RR)
            {
                updateData.TyreTemp_RR = inMessage.ReadFloat();
            }
            if (UdataMap.BrakeTemp_FL)
            {
                updateData.BrakeTemp_FL = inMessage.ReadFloat();
            }
            if (UdataMap.BrakeTemp_FR)
            {
                updateData.BrakeTemp_FR = inMessage.ReadFloat();
            }
            if (UdataMap.BrakeTemp_RL)
            {
                updateData.BrakeTemp_RL = inMessage.ReadFloat();
            }
            if (UdataMap.BrakeTemp_RR)
            {
                updateData.BrakeTemp_RR = inMessage.ReadFloat();
            }
            if (UdataMap.TyreWear_FL)
            {
                updateData.TyreWear_FL = inMessage.ReadFloat();
            }
            if (UdataMap.TyreWear_FR)
            {
                updateData.TyreWear_FR = inMessage.ReadFloat();
            }
            if (UdataMap.TyreWear_RL)
            {
                updateData.TyreWear_RL = inMessage.ReadFloat();
            }
            if (UdataMap.TyreWear_RR)
            {
                updateData.TyreWear_RR = inMessage.ReadFloat();
            }
            if (UdataMap.TyrePressure_FL)
            {
                updateData.TyrePressure_FL = inMessage.ReadFloat();
            }
            if (UdataMap.TyrePressure_FR)
            {
                updateData.TyrePressure_FR = inMessage.ReadFloat();
            }
            if (UdataMap.TyrePressure_RL)
            {
                updateData.TyrePressure_RL = inMessage.ReadFloat();
            }
            if (UdataMap.TyrePressure_RR)
            {
                updateData.TyrePressure_RR = inMessage.ReadFloat();
            }
            //-------
            if (UdataMap.LitresPerLap)
            {
                updateData.LitresPerLap = inMessage.ReadFloat();
            }
            if (UdataMap.TimePerLitre)
            {
                updateData.TimePerLitre = inMessage.ReadFloat();
            }
            if (UdataMap.LitresLastLap)
            {
                updateData.LitresLastLap = inMessage.ReadFloat();
            }
            if (UdataMap.BatteryCharge)
            {
                updateData.BatteryCharge = inMessage.ReadFloat();
            }
            if (UdataMap.BatteryAllocation)
            {
                updateData.BatteryAllocation = inMessage.ReadFloat();
            }
            if (UdataMap.TCActive)
            {
                updateData.TCActive = inMessage.ReadBoolean();
            }
            if (UdataMap.ABSActive)
            {
                updateData.ABSActive = inMessage.ReadBoolean();
            }
            if (UdataMap.MaxTurboBoost)
            {
                updateData.MaxTurboBoost = inMessage.ReadFloat();
            }
            if (UdataMap.TurboBoost)
            {
                updateData.TurboBoost = inMessage.ReadFloat();
            }
            //-----
            if (UdataMap.Driver_Deltas)
            { 
                // The size is read before its bytes; a size of zero or less skips the bytes and
                // leaves the old array in place, while the size field takes the new value.
                updateData.Driver_Deltas_Size = inMessage.ReadInt32();
                if (updateData.Driver_Deltas_Size > 0)
                {
                    // The size comes from the sender, so it is checked against the unread part of
                    // the message before any bytes are read.
                    CheckArraySize(inMessage, updateData.Driver_Deltas_Size);
                    byte[] byteArray = inMessage.ReadBytes(updateData.Driver_Deltas_Size);
                    // The bytes become a new array of the element type, replacing the previous
                    // array.
                    ReadBytesIntoArray(byteArray, ref updateData.Driver_Deltas);
                }
            }
            if (UdataMap.Driver_DistanceIntoLap)
            {
                updateData.Driver_DistanceIntoLap_Size = inMessage.ReadInt32();
                // Same size, check and copy steps as the deltas block above.
                if (updateData.Driver_DistanceIntoLap_Size > 0)
                {
                    CheckArraySize(inMessage, updateData.Driver_DistanceIntoLap_Size);
                    byte[] byteArray = inMessage.ReadBytes(updateData.Driver_DistanceIntoLap_Size);
                    ReadBytesIntoArray(byteArray, ref updateData.Driver_DistanceIntoLap);
                }
            }
            if (UdataMap.Driver_CompletedLaps)
            {
                updateData.Driver_CompletedLaps_Size = inMessage.ReadInt32();
                if (updateData.Driver_CompletedLaps_Size > 0)
                {
                    CheckArraySize(inMessage, updateData.Driver_CompletedLaps_Size);
                    byte[] byteArray = inMessage.ReadBytes(updateData.Driver_CompletedLaps_Size);
                    ReadBytesIntoArray(byteArray, ref updateData.Driver_CompletedLaps);
                }
            }
        }

        /// <summary>
        /// Throws NetException when byteSize is more than the bytes left; for example, a 100-byte
        /// message read up to byte 90 has 10 left, so a size of 16 throws and a size of 10 passes.
        /// </summary>
        private static void CheckArraySize(NetIncomingMessage inMessage, int byteSize)
        {
            if (byteSize > inMessage.LengthBytes - inMessage.PositionInBytes)
            {
                throw new NetException("Array size exceeds remaining message length");
            }
        }

        /// <summary>
        /// Allocates a new array with enough elements to hold every byte, rounding up, then copies
        /// the bytes in; with a 4-byte T, 80 bytes give 20 elements and 81 bytes give (81 + 3) / 4
        /// = 21, the last one only partly filled.
        /// </summary>
        private static void ReadBytesIntoArray<T>(byte[] byteArray, ref T[] targetArray)
        {
            // An empty byte array leaves targetArray untouched; callers only reach here with a
            // positive size.
            if (byteArray.Length <= 0)
            {
                return;
            }
            // Element size comes from Marshal.SizeOf, for example 4 for int or float.
            int elementSize = Marshal.SizeOf(typeof(T));
            // Rounding up leaves room for a trailing partial element; without it BlockCopy would
            // run past the end of the target and throw.
            targetArray = new T[(byteArray.Length + elementSize - 1) / elementSize];
            // Copies byteArray.Length bytes into a target whose byte size, after the rounding
            // above, is at least that many.
            Buffer.BlockCopy(byteArray, 0, targetArray, 0, byteArray.Length);
        }
        #endregion
    }
}
