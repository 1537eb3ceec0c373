/*
 * Keeps a one-metre-step table of time and distance for the current lap and compares each new
 * sample with the table of the best valid lap to give the live delta. Gaps left by sparse samples
 * are filled by straight-line interpolation. On a lap change, the finished table is copied as the
 * best one when the previous lap time equals the best lap time. The current list is then cleared,
 * so the next call builds fresh slots. Reset must run before the first call, since it creates
 * LastMeterRecordedOnLap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Calculations
{
	public class LiveDelta
	{
		static float lastTimeIn = -1f;
		static int lastMeterRecorded = 0;
		static float delta = 0f;
		static int lapBeingStored = -1;
		static bool bHasCleared = false;

		static List<TimeDistInfo> CurrentInfo = new List<TimeDistInfo>();
		static List<TimeDistInfo> BestInfo = new List<TimeDistInfo>();

		/// <summary>
		/// Furthest metre index sampled for each completed-lap count, used at a lap change to find
		/// where the finished lap's samples stopped.
		/// </summary>
		static Dictionary<int, int> LastMeterRecordedOnLap;

		private class TimeDistInfo
		{
			public float Time;
			public float Distance;
		}

		public static void Reset()
		{
			lastTimeIn = -1f;
			lastMeterRecorded = 0;
			delta = 0f;
			lapBeingStored = -1;
			bHasCleared = false;

			if (CurrentInfo != null)
			{
				CurrentInfo.Clear();
				CurrentInfo = null;
			}

			if (BestInfo != null)
			{
				BestInfo.Clear();
				BestInfo = null;
			}

			LastMeterRecordedOnLap = new Dictionary<int, int>();
		}

		public static void CalculateLiveDelta(ref Shared.UpdateData updateData, ref Shared.WorkingData workingData)
		{
			if (Global.RunningGame == Shared.GameType.iRacing ||
				Global.RunningGame == Shared.GameType.DirtSeries ||
				Global.RunningGame == Shared.GameType.LFS ||
				Global.RunningGame == Shared.GameType.BeamNG)
				return;

			// A size mismatch (a new track length, or a list emptied by a clear) allocates new
			// slot objects, leaving any old ones held by BestInfo untouched.
			if (CurrentInfo == null ||
				CurrentInfo.Count != (int)workingData.TrackLength + 1)
			{
				int length = (int)workingData.TrackLength + 1;
				CurrentInfo = new List<TimeDistInfo>(length);
				for (int i = 0; i < length; i++)
				{
					CurrentInfo.Add(new TimeDistInfo());
				}
				updateData.Delta = 0;
			}

			// The list is cleared once per pit or invalid spell. The next call's size check
			// rebuilds it with empty slots.
			if (workingData.InPitLane == 1 || workingData.LapValid == false)
			{
				updateData.Delta = 0;
				if (bHasCleared == false)
				{
					CurrentInfo.Clear();
					bHasCleared = true;
				}
				return;
			}

			bHasCleared = false;

			float timeIn = updateData.LapTimeCurrentF;
			float distIn = 0f;

			if (workingData.DistanceIntoLapMeters != 0.0f)
			{
				distIn = workingData.DistanceIntoLapMeters;
			}
			else
			{
				// Fallback from the lap fraction: 0.25 of a 4000 m track gives 1000 m.
				distIn = workingData.DistanceIntoLap * workingData.TrackLength;
			}

			// If we are the same as last time, then return
			if (timeIn == lastTimeIn || timeIn <= 0)
				return;

			lastTimeIn = timeIn;

			if (lapBeingStored != updateData.CompletedLaps)
			{
				lapBeingStored = updateData.CompletedLaps;

				if (updateData.lapTimePrevious > 0 &&
					updateData.lapTimeBest > 0 &&
					updateData.lapTimePrevious == updateData.lapTimeBest)
				{
					// Finish stats
					int finishIndex = CurrentInfo.Count - 1;
					CurrentInfo[finishIndex].Time = updateData.lapTimeBest;

					if (LastMeterRecordedOnLap.ContainsKey(updateData.CompletedLaps - 1))
					{
						if (LastMeterRecordedOnLap[updateData.CompletedLaps - 1] != finishIndex)
						{
							// Example: finish slot 1000 and last sampled metre 995 gives count 6.
							// The time from slot 994 to the best-lap finish is spread evenly back
							// over slots 999 down to 995.
							int count = finishIndex - LastMeterRecordedOnLap[updateData.CompletedLaps - 1] + 1;

							// Calculate stats
							float totalTime = CurrentInfo[finishIndex].Time - CurrentInfo[finishIndex - count].Time;

							float time = totalTime / count;

							for (int i = finishIndex - 1; i != finishIndex - count; i--)
							{
								// Try catching up without adding too much but not by much
								CurrentInfo[i].Time = CurrentInfo[i + 1].Time - time;
							}
						}
					}

					if (workingData.LapValid)
					{
						// The list copy shares the slot objects. The Clear below empties only
						// CurrentInfo, and the rebuild on the next call creates new objects, so
						// these stay as they are.
						BestInfo = new List<TimeDistInfo>(CurrentInfo);
					}
				}

				CurrentInfo.Clear();
			}
			
			if (Global.RunningGame == Shared.GameType.RRRE &&
				workingData.DistanceIntoLap > 0.9 &&
				timeIn < 0.01)
				return;

			// Rounding to the nearest metre picks the slot, so 499.6 m goes to slot 500.
			int indexIn = (int)Math.Round(distIn);

			// A cleared or short list has no slot here, nor has a distance short of the line, so the
			// sample is skipped.
			if (indexIn < 0 || indexIn >= CurrentInfo.Count)
				return;

			bool bStoreData = false;

			if (BestInfo != null)
			{
				// The current time is scaled by the best lap's recorded distance over the current
				// distance, then the best time is subtracted. With equal distances, 31.0 s now
				// against 30.0 s best gives +1.0.
				float distDelta = BestInfo[indexIn].Distance / distIn;
				float expectedTime = (timeIn) * distDelta;
				delta = expectedTime - BestInfo[indexIn].Time;
			}

			if (indexIn >= 0)
			{
				CurrentInfo[indexIn].Time = timeIn;
				CurrentInfo[indexIn].Distance = distIn;

				bStoreData = true;
			}

			updateData.Delta = delta;

			// Now check if the data is outta whack!
			bool bTooBad = false;

			// Any sample that does not land on the metre right after the previous one triggers the
			// gap fill.
			if (bStoreData && lastMeterRecorded != indexIn - 1)
			{
				bTooBad = true;
			}

			// While slot 1 is still empty, filling restarts from slot 0.
			if (indexIn > 0 && CurrentInfo[1].Time == 0)
			{
				bTooBad = true;
				lastMeterRecorded = 0;
			}

			if (bTooBad)
			{
				// Example: metre 100 at 5.0 s and metre 103 at 5.3 s gives 0.1 s per metre, so
				// slots 101 and 102 get 5.1 and 5.2.
				float timeDiff = CurrentInfo[indexIn].Time - CurrentInfo[lastMeterRecorded].Time;
				int meterDiff = indexIn - lastMeterRecorded;

				float time = timeDiff / meterDiff;

				float distDiff = CurrentInfo[indexIn].Distance - CurrentInfo[lastMeterRecorded].Distance;
				float dist = distDiff / meterDiff;

				// Try catching up without adding too much but not by much

				for (int i = lastMeterRecorded + 1; i < indexIn; i++)
				{
					CurrentInfo[i].Time = CurrentInfo[i - 1].Time + time;
					CurrentInfo[i].Distance = CurrentInfo[i - 1].Distance + dist;
				}

			}

			lastMeterRecorded = indexIn;

			// Only the furthest metre reached on each lap is kept.
			if (!LastMeterRecordedOnLap.ContainsKey(updateData.CompletedLaps) || lastMeterRecorded > LastMeterRecordedOnLap[updateData.CompletedLaps])
			{
				LastMeterRecordedOnLap[updateData.CompletedLaps] = lastMeterRecorded;
			}
		}
	}
}
