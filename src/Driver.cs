/*
 * Parses a delimited standings string into DriverData records sorted by position. It also keeps
 * running session-best lap and sector times in SessionLapData, which are reset whenever the
 * session type changes. GetGapForSession then formats one driver's gap from the stored list, so
 * the parser must run first for any lookup past the leader.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Shared;

public class DriverData
{
	public int Position;

	public string Name;

	public int Laps;

	public int Sector;

	public float DistanceIntoLap;

	public float GapBehind;

	public float BestLap;

	public float BestS1;

	public float BestS2;

	public float BestS3;

	public float LastLap;

	public float LastS1;

	public float LastS2;

	public float LastS3;

	public float CurrS1;

	public float CurrS2;

	public float CurrS3;
}

public class SessionLapData
{
	public float BestLap;

	public float BestS1;

	public float BestS2;

	public float BestS3;

	public int CurrentSession;
}

public class StandingsDataHelper
{
	public StandingsDataHelper()
	{
	}

	/// <summary>
	/// Index 0 is the leader and gets no gap; an index past the end of StandingsData throws.
	/// </summary>
	public static string GetGapForSession(int driverIndex)
	{
		string gap;
		if (driverIndex == 0)
		{
			return string.Empty;
		}
		DriverData driver = StandingsDataHelper.StandingsData[driverIndex];
		switch (DataAccessor.SessionType)
		{
			case 2:
				{
					// When SessionType is 2, the driver's own gap field is shown: 1.23456 formats
					// as 1.235 and 2.5 as 2.5.
					gap = driver.GapBehind.ToString("0.###");
					break;
				}
			default:
				{
					DriverData leader = StandingsDataHelper.StandingsData[0];
					if (leader.BestLap > 0f && driver.BestLap > 0f)
					{
						// Otherwise the gap is the best-lap difference to the leader, e.g. 91.5
						// minus 90.25 gives +1.250; if either driver has no best lap yet, the gap
						// is empty.
						gap = (driver.BestLap - leader.BestLap).ToString("+#0.000");
					}
					else
					{
						gap = string.Empty;
					}
					break;
				}
		}
		return gap;
	}

	public static void ParseStandingsData(string standingsString)
	{
		if (standingsString == string.Empty || standingsString == null)
		{
			return;
		}
		// Bests start at float.MaxValue so the first positive time always replaces them; a change
		// of session type discards them.
		if (StandingsDataHelper.sessionData == null || StandingsDataHelper.sessionData.CurrentSession != DataAccessor.SessionType)
		{
			StandingsDataHelper.sessionData = new SessionLapData()
			{
				BestLap = float.MaxValue,
				BestS1 = float.MaxValue,
				BestS2 = float.MaxValue,
				BestS3 = float.MaxValue
			};
			StandingsDataHelper.sessionData.CurrentSession = DataAccessor.SessionType;
		}
		List<DriverData> drivers = new List<DriverData>();
		string[] records = standingsString.Split(new char[] { '@' });
		// Records are separated by '@', and index 0, the text before the first '@', is skipped.
		for (int i = 1; i < records.Length; i++)
		{
			DriverData driverData = new DriverData();
			string[] fields = records[i].Split(new char[] { '|' });
			driverData.Position = int.Parse(fields[0]);
			driverData.Name = fields[1];
			driverData.Laps = int.Parse(fields[2]);
			driverData.Sector = int.Parse(fields[3]);
			driverData.DistanceIntoLap = float.Parse(fields[4], CultureInfo.InvariantCulture);
			driverData.GapBehind = float.Parse(fields[5], CultureInfo.InvariantCulture);
			driverData.BestLap = float.Parse(fields[6], CultureInfo.InvariantCulture);
			driverData.BestS1 = float.Parse(fields[7], CultureInfo.InvariantCulture);
			// Field 8 is treated as the time to the end of sector 2. With S1 at 30.0, field 8 at
			// 62.5 and a best lap of 95.0, S2 is 32.5 and S3 is 95.0 minus 32.5 minus 30.0, also
			// 32.5.
			driverData.BestS2 = float.Parse(fields[8], CultureInfo.InvariantCulture) - driverData.BestS1;
			driverData.BestS3 = driverData.BestLap - driverData.BestS2 - driverData.BestS1;
			driverData.CurrS1 = float.Parse(fields[9], CultureInfo.InvariantCulture);
			// CurrS3 is never set here: the current lap has no sector 3 time yet, so the session
			// best S3 is taken from the last lap, as the standings colour it.
			driverData.CurrS2 = float.Parse(fields[10], CultureInfo.InvariantCulture) - driverData.CurrS1;
			driverData.LastLap = float.Parse(fields[11], CultureInfo.InvariantCulture);
			driverData.LastS1 = float.Parse(fields[12], CultureInfo.InvariantCulture);
			driverData.LastS2 = float.Parse(fields[13], CultureInfo.InvariantCulture) - driverData.LastS1;
			driverData.LastS3 = driverData.LastLap - driverData.LastS2 - driverData.LastS1;
			drivers.Add(driverData);
			// Times of zero or below are ignored. The session best lap comes from each driver's
			// last lap, and S1 and S2 come from the current lap.
			if (driverData.LastLap > 0f && driverData.LastLap < StandingsDataHelper.sessionData.BestLap)
			{
				StandingsDataHelper.sessionData.BestLap = driverData.LastLap;
			}
			if (driverData.CurrS1 > 0f && driverData.CurrS1 < StandingsDataHelper.sessionData.BestS1)
			{
				StandingsDataHelper.sessionData.BestS1 = driverData.CurrS1;
			}
			if (driverData.CurrS2 > 0f && driverData.CurrS2 < StandingsDataHelper.sessionData.BestS2)
			{
				StandingsDataHelper.sessionData.BestS2 = driverData.CurrS2;
			}
			if (driverData.LastS3 > 0f && driverData.LastS3 < StandingsDataHelper.sessionData.BestS3)
			{
				StandingsDataHelper.sessionData.BestS3 = driverData.LastS3;
			}
		}
		drivers.Sort((DriverData x, DriverData y) => x.Position.CompareTo(y.Position));
		// The list is replaced only after every record parses, so a malformed number makes
		// int.Parse or float.Parse throw and leaves the previous standings in place. Session bests
		// updated from earlier records keep those updates.
		StandingsDataHelper.StandingsData = drivers;
	}

	public static SessionLapData sessionData;

	public static List<DriverData> StandingsData = new List<DriverData>();
}
