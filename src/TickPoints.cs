/*
 * Holds a fixed table of RPM gauge tick layouts, one for each maximum from 4000 to 19000 in steps
 * of 1000, built once by the static constructor. A lookup returns the layout whose maximum equals
 * the given RPM exactly, and null for any other value. Each layout pairs every tick's RPM with the
 * label shown beside it, position by position.
 */
using System.Collections.Generic;

public static class TickPoints
{	
	/// <summary>
	/// One gauge layout. Number and RPM are parallel lists, with seven entries each in every
	/// template here.
	/// </summary>
	public class TickPointInfo
	{
		public int MaxRPM;
		/// <summary>
		/// The -1 entries sit on half-thousand steps, for example 2500 and 3500 in the 4000 layout.
		/// </summary>
		public List<int> Number;
		/// <summary>
		/// Ticks rise from 0 to MaxRPM. Higher maxima skip the low values, so the 19000 layout
		/// jumps from 0 to 9000.
		/// </summary>
		public List<int> RPM;
	}
	
	// List of possible TickPoint combinations
	public const int aSize = 7;
	/// <summary>
	/// Lookups hand out these shared instances, so a caller that edits one changes it for every
	/// later caller.
	/// </summary>
	static List<TickPointInfo> TickPointTemplates;
	
	/// <summary>
	/// Runs before the class is first used, so GetTickPointsForRPM always sees the full table.
	/// </summary>
	static TickPoints()
	{
		TickPointTemplates = new List<TickPointInfo>();
		
		// 0-4000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 4000,
				Number = new List<int>{0, 1, 2, -1, 3, -1, 4}, // -1 = Red
				RPM = new List<int>{0, 1000, 2000, 2500, 3000, 3500, 4000}
			});
		
		// 0-5000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 5000,
				Number = new List<int>{0, 1, 2, 3, 4, -1, 5}, // -1 = Red
				RPM = new List<int>{0, 1000, 2000, 3000, 4000, 4500, 5000}
			});
		
		// 0-6000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 6000,
				Number = new List<int>{0, 1, 2, 3, 4, 5, 6}, // -1 = Red
				RPM = new List<int>{0, 1000, 2000, 3000, 4000, 5000, 6000}
			});
		
		// 0-7000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 7000,
				Number = new List<int>{0, 2, 3, 4, 5, 6, 7}, // -1 = Red
				RPM = new List<int>{0, 2000, 3000, 4000, 5000, 6000, 7000}
			});
		
		// 0-8000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 8000,
				Number = new List<int>{0, 3, 4, 5, 6, 7, 8}, // -1 = Red
				RPM = new List<int>{0, 3000, 4000, 5000, 6000, 7000, 8000}
			});
		
		// 0-9000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 9000,
				Number = new List<int>{0, 3, 5, 6, 7, 8, 9}, // -1 = Red
				RPM = new List<int>{0, 3000, 5000, 6000, 7000, 8000, 9000}
			});
		
		// 0-10000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 10000,
				Number = new List<int>{0, 3, 5, 7, 8, 9, 10}, // -1 = Red
				RPM = new List<int>{0, 3000, 5000, 7000, 8000, 9000, 10000}
			});
		
		// 0-11000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 11000,
				Number = new List<int>{0, 3, 5, 7, 9, 10, 11}, // -1 = Red
				RPM = new List<int>{0, 3000, 5000, 7000, 9000, 10000, 11000}
			});
		
		// 0-12000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 12000,
				Number = new List<int>{0, 4, 6, 8, 10, 11, 12}, // -1 = Red
				RPM = new List<int>{0, 4000, 6000, 8000, 10000, 11000, 12000}
			});
		
		// 0-13000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 13000,
				Number = new List<int>{0, 4, 6, 8, 10, 12, 13}, // -1 = Red
				RPM = new List<int>{0, 4000, 6000, 8000, 10000, 12000, 13000}
			});
		
		// 0-14000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 14000,
				Number = new List<int>{0, 4, 6, 8, 10, 12, 14}, // -1 = Red
				RPM = new List<int>{0, 4000, 6000, 8000, 10000, 12000, 14000}
			});
		
		// 0-15000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 15000,
				Number = new List<int>{0, 5, 7, 9, 11, 13, 15}, // -1 = Red
				RPM = new List<int>{0, 5000, 7000, 9000, 11000, 13000, 15000}
			});
		
		// 0-16000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 16000,
				Number = new List<int>{0, 6, 8, 10, 12, 14, 16}, // -1 = Red
				RPM = new List<int>{0, 6000, 8000, 10000, 12000, 14000, 16000}
			});
		
		// 0-17000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 17000,
				Number = new List<int>{0, 7, 9, 11, 13, 15, 17}, // -1 = Red
				RPM = new List<int>{0, 7000, 9000, 11000, 13000, 15000, 17000}
			});
		
		// 0-18000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 18000,
				Number = new List<int>{0, 8, 10, 12, 14, 16, 18}, // -1 = Red
				RPM = new List<int>{0, 8000, 10000, 12000, 14000, 16000, 18000}
			});
		
		// 0-19000
		TickPointTemplates.Add(
			new TickPointInfo
			{
				MaxRPM = 19000,
				Number = new List<int>{0, 9, 11, 13, 15, 17, 19}, // -1 = Red
				RPM = new List<int>{0, 9000, 11000, 13000, 15000, 17000, 19000}
			});
	}
	
	public static TickPointInfo GetTickPointsForRPM(int rpm)
	{
		// Linear search over the sixteen templates. Every MaxRPM is distinct, so at most one can
		// match.
		foreach(TickPointInfo tickPoints in TickPointTemplates)
		{
			if (tickPoints.MaxRPM == rpm)
			{
				return tickPoints;
			}
		}
		
		// Any RPM that isn't an exact listed maximum, such as 7500 or 20000, gives null.
		return null;
	}
}
