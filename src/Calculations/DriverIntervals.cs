/*
 * Builds one gap value per car from the shared driver list and hands the array to the update data
 * as Driver_Deltas, with its size in bytes. In session type 2 the gaps are summed outward from the
 * player; in other sessions they are best-lap differences.
 */
using UnityEngine;
using System;

namespace Calculations
{
	class DriverIntervals
	{
		public static void CalculateIntervals(ref Shared.UpdateData updateData, ref Shared.WorkingData workingData)
		{
			if (workingData.DriverInfoList == null || workingData.DriverInfoList.Count == 0)
				return;

			float[] IntervalInfo = new float[updateData.NumberOfCars];

			if (updateData.NumberOfCars > 1)
			{
				if (updateData.SessionType == 2)
				{
					// Position is 1-based, so this is the player's index. Walking back, each car's
					// DeltaFront is added to the running sum: player P3 with DeltaFront 1.5 and P2
					// with 0.8 gives slot 1 = 1.5 and slot 0 = 2.3. The player's own slot stays 0.
					int currentCarPosition = updateData.Position - 1;
					float previousInterval = 0.0f;
					for (int i = currentCarPosition; i > 0; i--)
					{
						float interval = workingData.DriverInfoList[i].DeltaFront + previousInterval;
						IntervalInfo[i - 1] = interval;
						previousInterval = interval;
					}

					previousInterval = 0.0f;
					for (int i = updateData.Position; i < updateData.NumberOfCars; i++)
					{
						float interval = workingData.DriverInfoList[i].DeltaFront + previousInterval;
						IntervalInfo[i] = interval;
						previousInterval = interval;
					}
				}
				else
				{
					float bestLapTime = updateData.lapTimeBest;
					for (int i = 0; i < updateData.NumberOfCars; i++)
					{
						float bestLap = workingData.DriverInfoList[i].BestLap;

						// With a player best of 90.0 and a car best of 91.2 the gap is 1.2.
						// Without a player best, the car's own best lap is shown.
						if (bestLapTime > 0.0f && bestLap > 0.0f)
							IntervalInfo[i] = Math.Abs(bestLap - bestLapTime);
						else if(bestLap > 0.0f)
							IntervalInfo[i] = bestLap;
						else
							IntervalInfo[i] = 0;
					}
				}
			}

			// The cleared list must be refilled before the next call, or that call returns early
			// and leaves Driver_Deltas as it was.
			workingData.DriverInfoList.Clear();
			updateData.Driver_Deltas_Size = IntervalInfo.Length * sizeof(float);
			updateData.Driver_Deltas = IntervalInfo;
		}
	}
}
