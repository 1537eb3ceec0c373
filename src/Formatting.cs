/*
 * Builds display strings for times. Lap times are shown as minutes:seconds.milliseconds with a
 * chosen number of decimals, and clock times as hours:minutes:seconds. Lap times are first rounded
 * to whole milliseconds, and their minute digit wraps every ten minutes.
 */
using System;

public static class Formatting 
{
	public static string GetFormatStringForPrecision(int precision)
	{
		string strFormat = "0";
		// Precisions outside 0 to 3 fall through and keep the default "0".
		switch (precision) {
		case 0:
			strFormat = "0";
			break;
		case 1:
			strFormat = "0.0";
			break;
		case 2:
			strFormat = "0.00";
			break;
		case 3:
			strFormat = "0.000";
			break;
		}
		
		return strFormat;
	}
	
	public static string FormatDeltaTime(float seconds, int precision=3) 
	{
		// Zero and negative deltas print as 0.000 whatever the precision.
		if (seconds <= 0)
		{
			return "0.000";
		}
		
		TimeSpan ts = TimeSpan.FromSeconds(Math.Round(seconds, 3, MidpointRounding.AwayFromZero)); // whole ms, as Unity's runtime rounds them
		
		int minutes = ts.Minutes % 10; //10 minutes = 0
		
		string timeString = string.Empty;
		
		// 0.893
		if ( minutes == 0 && ts.Seconds == 0 )
		{
			// Substring keeps the leading digits, so precision truncates rather than rounds: 893
			// ms at precision 2 gives 0.89.
			timeString = "0." + ts.Milliseconds.ToString("000").Substring(0, precision);
		}
		// 37.893
		else if (minutes == 0)
		{
			timeString = ts.Seconds + "." + ts.Milliseconds.ToString("000").Substring(0, precision);
		}
		// 2:37.893
		else
		{
			 // Seconds are zero-padded only in this branch, so 157.893 s gives 2:37.893.
			 timeString = ts.Minutes + ":" + ts.Seconds.ToString("00") + "." + ts.Milliseconds.ToString("000").Substring(0, precision);
		}
		
		return timeString;
	}
	
	// 3:07.000 - 0:00.000
	public static string SecondsToTimeString(float seconds, int precision=3) 
	{
		if (seconds <= 0)
		{
			// The placeholder has one dash per decimal, so it is as wide as a real time.
			string emptyTimeString = "-:--.";
			for (int i = 0; i < precision; i++) {
				emptyTimeString += "-";
			}
			
			// -:--.---
			return emptyTimeString;
		}
		
		TimeSpan ts = TimeSpan.FromSeconds(Math.Round(seconds, 3, MidpointRounding.AwayFromZero)); // whole ms, as Unity's runtime rounds them
		
		// For example, 637 s is 10 minutes 37 seconds and prints as 0:37.000.
		int minutes = ts.Minutes % 10; //10 minutes = 0
		
		string minString = minutes.ToString("0");
		string secString = ts.Seconds.ToString("00");
		
		string millisecString = ts.Milliseconds.ToString("000").Substring(0, precision);

		string timeString = minString + ":" + secString + "." + millisecString;
		
		return timeString;
	}
	
	public static string GetStringForTime(float time)
	{
		if (time <= 0 || float.IsInfinity(time))
		{
			return "-:--:--";
		}
		
		TimeSpan ts = TimeSpan.FromSeconds(time);	
		
		string sTime = string.Empty;
		
		// Hours appear only from one hour up, so 3725 s gives 1:02:05 while 125 s gives 2:05.
		if (ts.Hours > 0)
		{
			sTime = string.Format("{0:#0}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);		
		}
		else
		{
			sTime = string.Format("{0:#0}:{1:00}", ts.Minutes, ts.Seconds);			
		}
		
		return sTime;
	}
}
