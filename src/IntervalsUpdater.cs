using TMPro;
using UnityEngine;


	
	public class IntervalsUpdater : UpdateTextData 
	{
		public bool bShowPlayer = false;
	    
		/// <summary>
		/// Positions column, written line for line alongside TextString so each row pairs a
		/// position with its gap.
		/// </summary>
		public TextMeshPro PositionsTextPro;

		public int ShowNumPlaces = 2;
	    public int PrecisionPlaces = 2;

		public bool bColourAheadBehind = true;

		
		void Start()
		{
			base.Start();
			
			// ensure these are setup if not already

			// required for offline / replay cases - if race is already in progress the data struct isnt populated yet so components
			// wont load correctly. requiring for these data values to be true ensures things arent crazy
			DataAccessor.uDataMap.Position = true;
			DataAccessor.uDataMap.NumberOfCars = true;
			DataAccessor.uDataMap.SessionType = true;

			DataAccessor.uDataMap.Driver_DistanceIntoLap = true;
			DataAccessor.uDataMap.Driver_Deltas = true;

			DataAccessor.uDataMap.CompletedLaps = true;

			DataAccessor.uDataMap.lapTimeBest = true;
		}

		
		void Update()
		{
			// have to break out of this functionality in these circumstances
			if ((Global.RunningGame == Shared.GameType.AssettoCorsa)  || (Global.RunningGame == Shared.GameType.iRacing))
			{
				// This widget does nothing for these games and keeps whatever text it had.
				return;
			}
			
			// show dummy data
		    if (EditMenuController.bIsEditMode || DataAccessor.Position == 0)
		    {
		        // Rows shown are ShowNumPlaces ahead plus the same number behind, plus one for the
		        // player if shown, e.g. 2 gives 4 or 5 rows.
		        int numPositionsShown = (this.ShowNumPlaces * 2);

		        if (this.bShowPlayer)
		        {
		            numPositionsShown += 1;
		        }

		        // wipe it first to destroy our own test value
		        this.PositionsTextPro.text = string.Empty;
				this.TextString = string.Empty;
		        
		        for (int i = 0; i < numPositionsShown; i++)
		        {
		            this.PositionsTextPro.text += "00" + System.Environment.NewLine;
		            this.TextString += "-.---" + System.Environment.NewLine;
		        }
		        

		        return;
		    }


			// ============================
			// set start data (lower and upper values of positions for range)
			// ============================
			int currPos = DataAccessor.Position;
			int numInRace = DataAccessor.NumberOfCars;

			// check if we're at the top or bottom positions - used to keep display even and concentrate leftover to bottom or top
			bool bFirstCarReached = false;
			bool bLastCarReached = false;


			// The window widens one place each way per pass; when one side hits P1 or the last
			// car, the other side takes the remaining slots.
			int remainingPositionsToAdd = this.ShowNumPlaces * 2;

			// breakdown the area of cars we are going to display
			int jointPlayerAboveIndex = currPos;
			int jointPlayerBelowIndex = currPos;

			// iterate adding to the range until we need to break
			while (remainingPositionsToAdd > 0)
			{
				// attempt to count up and subtract row total, but only if it is an achievable amount
				if ( (jointPlayerAboveIndex - 1) > 0)
				{
					if (!bFirstCarReached)
					{
						// lets add
						jointPlayerAboveIndex--;
						remainingPositionsToAdd--;
					}
				}
				else
				{
					bFirstCarReached = true;
				}
					

				// Once a side is blocked, the loop ends only when both sides are blocked.
				if (jointPlayerBelowIndex + 1 <= numInRace)
				{
					if (!bLastCarReached)
					{
						// lets add
						jointPlayerBelowIndex++;
						remainingPositionsToAdd--;
					}
				}
				else
				{
					bLastCarReached = true;
				}


				// if we have reached top and bottom positions, jump out due to being finished (also negating infinite loops, although should never be reached as relies on ints)
				// again the concern is infinite loops which would be horrific on device
				if (bFirstCarReached && bLastCarReached)
				{
					break;
				}
			}

			
			// ============================
			// add start data to the text displayed
			// ============================
			string aheadCol = this.bColourAheadBehind ? "<color=#ff0000ff>" : string.Empty;
			string behindCol = this.bColourAheadBehind ? "<color=#00ff00ff>" : string.Empty;
			string colEnd = this.bColourAheadBehind ? "</color>" : string.Empty;

			// start text
			string currText = string.Empty;
			string posText = string.Empty;

			// basic info
			bool bIsRace = DataAccessor.SessionType == (int)Shared.SessionType.Race;
			// Driver arrays are indexed by position minus 1, so currPos must be within
			// NumberOfCars.
			double playerDistanceIntoLap = DataAccessor.Driver_DistanceIntoLap[(currPos - 1)];


			//----------------------------
			// AHEAD OF PLAYER
			//----------------------------
			int numBefore = currPos - jointPlayerAboveIndex;

			// Starts at the topmost car shown and works down toward the player.
			int pos = currPos - numBefore;


			for (int i = 0; i < numBefore; i++)
			{
				// determine if it can be determined using laps remaining
				bool bGoneWithLap = false;
				string outputText = string.Empty;

				// driver number is 0 indexed but we are 1 indexed, so minus 1
				int driverIndex = pos - 1;


				if (DataAccessor.Driver_CompletedLaps == null)
				{
					continue;
				}

				// if its a race, can we determine using laps, including how many laps behind they are, which could be two or more laps
				if (bIsRace && DataAccessor.Driver_CompletedLaps[driverIndex] != DataAccessor.CompletedLaps)
				{
					// get current laps for 
					double driverTrueLaps = DataAccessor.Driver_CompletedLaps[driverIndex] + DataAccessor.Driver_DistanceIntoLap[driverIndex];
					double playerTrueLaps = DataAccessor.CompletedLaps + playerDistanceIntoLap;

					// we only want full laps, so if its over 0.9 laps or just lapped, we will round down quite willingly
					var lapDiff = (int)System.Math.Floor(driverTrueLaps - playerTrueLaps);
					
					// ensure its not a back marker here
					if (lapDiff > 0)
					{
						bGoneWithLap = true;
						outputText = "-" + lapDiff + "L";
					}
				}

				// for practice type sessions, we should use last qual lap time for deltas as delta to self
				// do this also if we dont have a timr to work with
				if (!bIsRace  && DataAccessor.lapTimeBest < 0)
				{
					// Clears the colour tags for every later row too, since these strings are
					// shared across the loops.
					aheadCol = string.Empty;
					colEnd = string.Empty;

					outputText = Formatting.SecondsToTimeString(DataAccessor.Driver_Deltas[driverIndex], this.PrecisionPlaces);
					bGoneWithLap = true;
				}

				// otherwise fallback on time difference
				if (!bGoneWithLap)
				{
					var diffVal = DataAccessor.Driver_Deltas[driverIndex];

					// cant have negative for self
					if (diffVal < 0)
					{
						// Negative gaps are shown as 0.
						diffVal = 0;
					}

				    outputText = "-" + Formatting.FormatDeltaTime(diffVal, this.PrecisionPlaces);
				}



				// add here
				currText += aheadCol + outputText + colEnd + System.Environment.NewLine;
				posText += pos.ToString("00") + System.Environment.NewLine;


				pos += 1;
			}

			// ============================
			// ACTUAL PLAYER POS
			// ============================
			if (this.bShowPlayer)
			{
				posText += DataAccessor.Position.ToString("00") + System.Environment.NewLine;
				// The player's row shows their best lap rather than a gap.
				currText += Formatting.SecondsToTimeString(DataAccessor.lapTimeBest, 3) + System.Environment.NewLine;
			}

			// ============================
			// BEHIND PLAYER
			// ============================
			int numAfter = jointPlayerBelowIndex - currPos;
			pos = currPos + 1;
			for (int i = 0; i < numAfter; i++)
			{
				// determine if it can be determined using laps remaining
				bool bGoneWithLap = false;
				string outputText = string.Empty;

				// driver number is 0 indexed but we are 1 indexed
				int driverIndex = pos - 1;


				if (DataAccessor.Driver_CompletedLaps == null)
				{
					continue;
				}

				// if its a race, can we determine using laps, including how many laps behind they are, which could be two or more laps
				if (bIsRace && DataAccessor.Driver_CompletedLaps[driverIndex] != DataAccessor.CompletedLaps)
				{
					// get current laps for 
					double driverTrueLaps = DataAccessor.Driver_CompletedLaps[driverIndex] + DataAccessor.Driver_DistanceIntoLap[driverIndex];
					double playerTrueLaps = DataAccessor.CompletedLaps + playerDistanceIntoLap;

					// we only want full laps, so if its over 0.9 laps or just lapped, we have to round it down quite willingly
					var lapDiff = (int)System.Math.Floor(playerTrueLaps - driverTrueLaps);
					
					// ensure its not a back marker here, this calculation should be negative if the player is still in front
					if (lapDiff > 0)
					{
						bGoneWithLap = true;
						outputText = "+" + lapDiff + "L";
					}
				}


				// for practice type sessions, we should use last qual lap time for deltas as delta to self
				// do this also if no time is available
				if (!bIsRace && DataAccessor.lapTimeBest < 0)
				{
					behindCol = string.Empty;
					colEnd = string.Empty;

					outputText = Formatting.SecondsToTimeString(DataAccessor.Driver_Deltas[driverIndex], this.PrecisionPlaces);
					bGoneWithLap = true;
				}

				// otherwise fallback on time difference
				if (!bGoneWithLap)
				{
					// Same index as driverIndex.
					float outputVal = DataAccessor.Driver_Deltas[(pos - 1)];

					// maintaining we can't get under 0 for self - but we CAN get slightly above
					if (outputVal < 0)
					{
						outputVal = 0;
					}

					outputText = "+" + Formatting.FormatDeltaTime(outputVal, this.PrecisionPlaces);
				}


				
				// add it
				currText += behindCol + outputText + colEnd + System.Environment.NewLine;
				posText += pos.ToString("00") + System.Environment.NewLine;


				pos += 1;
			}
			

			// set text to our display
			this.TextString = currText;
			this.PositionsTextPro.text = posText;
		}



	}
