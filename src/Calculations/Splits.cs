/*
 * Turns sector changes into three split values: against the personal best lap, against the best
 * time seen for each sector, and against the session best. State lives in static three-slot arrays
 * where -1 means no value yet, so Reset must run first. CurrentLapSectors is read as cumulative
 * times, so the optimal split works on per-sector durations taken from differences.
 */
namespace Calculations
{
	class Splits
	{
		static float[] PreviousLapSectors;

		static float[] PersonalBestLapSectors;
		static float[] OptimalLapSectors;

		static int lastRecordedSector;
		static float currentPersonalBestLap;
		static float currentSessionBestLap;

		public static void Reset()
		{
			lastRecordedSector = -1;
			currentPersonalBestLap = -1.0f;
			currentSessionBestLap = -1.0f;
			PreviousLapSectors = new float[] { -1.0f, -1.0f, -1.0f };
			PersonalBestLapSectors = new float[] { -1.0f, -1.0f, -1.0f };
			OptimalLapSectors = new float[] { -1.0f, -1.0f, -1.0f };
		}

		public static void CalculateSplits(ref Shared.UpdateData updateData, ref Shared.WorkingData workingData)
		{
			if (Global.RunningGame == Shared.GameType.iRacing ||
				Global.RunningGame == Shared.GameType.DirtSeries ||
				Global.RunningGame == Shared.GameType.BeamNG ||
				Global.RunningGame == Shared.GameType.LFS)
				return;

			// What sector are we currently on?
			int currentSector = updateData.CurrentSector;
			if (lastRecordedSector != currentSector)
			{
				lastRecordedSector = currentSector;
				// The sector just finished is the one before the current one, wrapping to
				// SectorMaxIndex when sector 0 starts.
				int prevSector = -1;

				if (lastRecordedSector != 0)
				{
					prevSector = lastRecordedSector - 1;
				}
				else
				{
					prevSector = workingData.SectorMaxIndex;
				}

				// If a change, record new time
				if (!workingData.LapValid)
				{
					// This return also skips the session-best refresh at the end.
					updateData.SplitTimePB = 0;
					updateData.SplitTimeOptimal = 0;
					updateData.SplitTimeSessionBest = 0;
					return;
				}

				if (workingData.CurrentLapSectors[prevSector] > 0)
				{
					PreviousLapSectors[prevSector] = workingData.CurrentLapSectors[prevSector];
				}

				if ((PersonalBestLapSectors[prevSector] > 0) && (workingData.CurrentLapSectors[prevSector] > 0))
				{
					// On the final sector the whole previous lap is compared with the PB lap.
					// Other sectors compare the recorded value with the PB's value for that
					// sector.
					if (prevSector == workingData.SectorMaxIndex)
					{
						if (currentPersonalBestLap != -1.0f)
						{
							updateData.SplitTimePB = updateData.lapTimePrevious - currentPersonalBestLap;
						}
					}
					else
					{
						updateData.SplitTimePB = workingData.CurrentLapSectors[prevSector] - PersonalBestLapSectors[prevSector];
					}
				}
				else
				{
					updateData.SplitTimePB = 0;
				}

				// Set PB lap
				if (prevSector == workingData.SectorMaxIndex && updateData.lapTimePrevious > 0)
				{
					// The PB is updated after the PB split, so the split is measured against the
					// old PB. The PB sectors are copied from the last lap's stored values.
					if (updateData.lapTimePrevious < currentPersonalBestLap || currentPersonalBestLap == -1.0f)
					{
						currentPersonalBestLap = updateData.lapTimePrevious;
						for (int i = 0; i < 3; i++)
						{
							PersonalBestLapSectors[i] = PreviousLapSectors[i];
						}
					}
				}

				if (workingData.CurrentLapSectors[prevSector] > 0)
				{
					float time = 0.0f;
					if (prevSector == 0)
					{
						time = workingData.CurrentLapSectors[0];
					}
					else if (prevSector == 1)
					{
						// Example: recorded values of 30.0 and 62.5 give a second-sector time of
						// 32.5.
						time = workingData.CurrentLapSectors[1] - workingData.CurrentLapSectors[0];
					}
					else if (prevSector == 2)
					{
						time = workingData.CurrentLapSectors[2] - workingData.CurrentLapSectors[1];
					}

					if (OptimalLapSectors[prevSector] > 0)
					{
						updateData.SplitTimeOptimal = time - OptimalLapSectors[prevSector];
					}

					// Set Ideal Lap
					if (time < OptimalLapSectors[prevSector] || OptimalLapSectors[prevSector] == -1.0f)
					{
						OptimalLapSectors[prevSector] = time;
					}
				}
				else
				{
					updateData.SplitTimeOptimal = 0;
				}

				if ((workingData.CurrentLapSectors[prevSector] > 0) && (workingData.SessionBestLapSectors[prevSector] > 0))
				{
					if (prevSector == workingData.SectorMaxIndex)
					{
						if (currentSessionBestLap > 0)
						{
							updateData.SplitTimeSessionBest = updateData.lapTimePrevious - currentSessionBestLap;
						}
					}
					else
					{
						updateData.SplitTimeSessionBest = workingData.CurrentLapSectors[prevSector] - workingData.SessionBestLapSectors[prevSector];
					}
				}
				else
				{
					updateData.SplitTimeSessionBest = 0;
				}
			}
			// This is refreshed on every call, and the third-slot value is what the next
			// final-sector comparison uses.
			currentSessionBestLap = workingData.SessionBestLapSectors[2];
		}
	}
}
