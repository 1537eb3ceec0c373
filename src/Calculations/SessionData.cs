/*
 * Runs the per-update pipeline. It resets shared state on a new session type or a drop in
 * completed laps, tracks whether the car is on an out lap, then calls fuel, intervals, live delta
 * and splits in that order. The out-lap flag is updated before Fuel reads it, and the intervals
 * step clears the driver list it uses.
 */
namespace Calculations
{
	public static class SessionData
	{
		/// <summary>
		/// Starting at -9999 makes a first call with any other session type trigger a reset.
		/// </summary>
		static int CurrSession = -9999;
		public static bool bWasReset = false;

		public static bool bOutLap = false;
		public static bool bYellowDuringLap = false;

		static int HighestLapThisSession = 0;

		public static void Reset(ref Shared.UpdateData updateData, ref Shared.WorkingData workingData)
		{
			// The flag blocks repeat resets until the next ProcessData clears it.
			if (bWasReset)
				return;

			_wasInPits = false;
			bOutLap = false;
			bYellowDuringLap = false;

			Shared.InitWorkingData.Init(ref workingData);

			Fuel.Reset(ref updateData);
			LiveDelta.Reset();
			Splits.Reset();

			bWasReset = true;
		}

		static bool _wasInPits = false;
		static int outLapNumber = 0;

		public static void ProcessData(ref Shared.UpdateData updateData, ref Shared.WorkingData workingData)
		{
			// On each new session, reset
			if (updateData.SessionType != CurrSession ||
				HighestLapThisSession > updateData.CompletedLaps)
			{
				CurrSession = updateData.SessionType;
				HighestLapThisSession = updateData.CompletedLaps;
				Reset(ref updateData, ref workingData);
			}

			bWasReset = false;
			HighestLapThisSession = updateData.CompletedLaps;

			if (workingData.InPitLane == 1 && !_wasInPits)
			{
				_wasInPits = true;
			}

			// The lap count at pit exit marks the out lap. It ends as soon as that count changes.
			if (_wasInPits && workingData.InPitLane == 0)
			{
				bOutLap = true;
				outLapNumber = updateData.CompletedLaps;
				_wasInPits = false;
			}

			if (bOutLap && updateData.CompletedLaps != outLapNumber)
			{
				bOutLap = false;
			}

			updateData.OutLap = bOutLap;

			Fuel.CalculateFuel(ref updateData, ref workingData);

			DriverIntervals.CalculateIntervals(ref updateData, ref workingData);

			LiveDelta.CalculateLiveDelta(ref updateData, ref workingData);
			
			Splits.CalculateSplits(ref updateData, ref workingData);
		}
	}
}
