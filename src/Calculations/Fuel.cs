/*
 * Estimates fuel per lap, time per litre and last-lap burn from the fuel level sampled at each lap
 * start, keeping running totals in static fields between calls. Being in the pits or on lap zero
 * marks the state for re-initialisation. Laps ending right after a pit visit, or during an out
 * lap, stay out of the averages.
 */
using UnityEngine;

namespace Calculations
{
	public class Fuel
	{
		static bool bInitValues = false;

		static float totalFuelBurnt = 0.0f;
		static float fuelBurntLastLap = 0.0f;

		static int lapFuelLevelRecorded = -1;
		static float fuelLevelStartOfLap = 0.0f;
		
		static int lastLapCounted = -1;
		static float totalTimeCounted = 0.0f;
		static float LapsCounted = 0.0f;

		static int pitLap = -1;

		public static void Reset(ref Shared.UpdateData updateData)
		{
			bInitValues = true;
			updateData.LitresPerLap = -1;
			updateData.TimePerLitre = -1;
			updateData.LitresLastLap = -1;
		}

		public static void CalculateFuel(ref Shared.UpdateData updateData, ref Shared.WorkingData workingData)
		{
			if (Global.RunningGame == Shared.GameType.DirtSeries)
				return;

			if(workingData.InPitLane == 1 || updateData.CompletedLaps == 0)
			{
				bInitValues = true;

				if(workingData.InPitLane == 1)
				{
					// Recording the pit lap lets the completion check skip the lap that began in
					// the pits.
					pitLap = updateData.CompletedLaps;
				}
				return;
			}

			if (bInitValues)
			{
				bInitValues = false;
				updateData.LitresPerLap = -1.0f;
				updateData.TimePerLitre = -1.0f;
				updateData.LitresLastLap = -1.0f;

				LapsCounted = 0.0f;
				lastLapCounted = -1;
				totalTimeCounted = 0.0f;

				totalFuelBurnt = 0.0f;
				fuelLevelStartOfLap = 0.0f;

				fuelBurntLastLap = 0.0f;
			}

			// Only the first sector-0 sample of each lap counts. Burn is taken only once a start
			// level exists, so the first such sample after a reset just records the level.
			if (updateData.CurrentSector == 0 && lapFuelLevelRecorded != updateData.CompletedLaps)
			{
				lapFuelLevelRecorded = updateData.CompletedLaps;
				if (fuelLevelStartOfLap > 0.0f)
				{
					fuelBurntLastLap = fuelLevelStartOfLap - updateData.Fuel;
				}
				fuelLevelStartOfLap = updateData.Fuel;
			}

			bool bComplete = false;

			// A lap counts only at sector 0 of a new lap count, on track, off the out lap, beyond
			// lap 1 and not straight after the pit lap.
			if (updateData.CurrentSector == 0 && updateData.CompletedLaps != lastLapCounted && workingData.InPitLane == 0 && !SessionData.bOutLap && updateData.CompletedLaps > 1 && (updateData.CompletedLaps - 1) != pitLap)
			{
				bComplete = true;
			}

			if (bComplete)
			{
				totalTimeCounted += updateData.lapTimePrevious;

				lastLapCounted = updateData.CompletedLaps;
				updateData.LitresLastLap = fuelBurntLastLap;
				totalFuelBurnt += updateData.LitresLastLap;
				LapsCounted++;
			}
			if (LapsCounted == 0f)
				return;

			float currentLap = fuelLevelStartOfLap - updateData.Fuel;
			float totalBurnt = totalFuelBurnt + currentLap;

			if (totalBurnt == 0)
				return;

			// Example: two counted laps burning 5.0 in total, plus 1.2 burnt half way into the
			// current lap, gives 6.2 / 2.5 = 2.48 per lap.
			float distanceTravelled = updateData.PlayerDistanceIntoLap + LapsCounted;
			float fuelPerLap = totalBurnt / distanceTravelled;

			float totalTimeTravelled = updateData.LapTimeCurrentF + totalTimeCounted;
			float timePerLitre = totalTimeTravelled / totalBurnt;

			// A single counted lap is held back, leaving -1 as the "no estimate" value.
			if (LapsCounted > 1)
			{
				updateData.LitresPerLap = fuelPerLap;
				updateData.TimePerLitre = timePerLitre;
			}
			else
			{
				updateData.LitresPerLap = -1.0f;
				updateData.TimePerLitre = -1.0f;
			}
		}
	}

	public class FuelUsage
	{
		public float fuelBurnt = 0f;
		public float timeTaken = 0f;
	}
}
