/*
 * Defines per-session telemetry state, made up of a list of driver timing entries plus sector,
 * position and lap values, and a helper that allocates its collections.
 */
using System.Collections.Generic;

namespace Shared
{
    public class DriverInfo
    {
        public float BestLap;
        public float DeltaFront;
    }

    public struct WorkingData
    {
        public List<DriverInfo> DriverInfoList;
        public int SectorMaxIndex;
        public float[] CurrentLapSectors;
        public float[] SessionBestLapSectors;
        public float[] PlayerCoordinates;
        public float TrackLength;
        public float DistanceIntoLap;
        public float DistanceIntoLapMeters;
        public int InPitLane;
        public bool LapValid;
    }

    public static class InitWorkingData
    {
        /// <summary>
        /// Takes the struct by ref so the caller's own copy is filled in; the scalar fields keep
        /// whatever values they already had.
        /// </summary>
        public static void Init(ref WorkingData workingDataRef)
        {
            workingDataRef.DriverInfoList = new List<DriverInfo>();
            workingDataRef.SectorMaxIndex = 2;
            // Each three-entry array starts at -1, and SectorMaxIndex 2 is the last valid index of
            // these arrays.
            workingDataRef.CurrentLapSectors = new float[3] { -1, -1, -1 };
            workingDataRef.SessionBestLapSectors = new float[3] { -1, -1, -1 };
            workingDataRef.PlayerCoordinates = new float[3] { -1, -1, -1 };
        }
    }
}
