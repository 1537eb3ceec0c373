using UnityEngine;
using System.Collections.Generic;


	// NB this only lists for the completed laps, it doesn't take into account current laps as showen in the delta readout
	// for this reason smoothing will be applied to prevent too much 'jump' - delta read outs are still accurate
	public class DeltaBarUpdater : MonoBehaviour 
	{
		/// <summary>
		/// Draws a green bar when the delta is falling and a red bar when it is rising over the
		/// last previousListMaxSize frames, scaled to TimeRange.
		/// </summary>
		private int currLap = -1;
		
		[Header("Timing")]
		public int previousListMaxSize = 40;
		private List<float> previousDeltaList = new List<float>();
		// time range in seconds the delta bar mimics on the track
		// NB 0.05 is 50 ms, 0.1 is 100ms and so on - quite a lot of screen width
		public float TimeRange = 0.05f;

		[Header("Smoothing")]
		// smooth operation because the needle moves far to fast otherwise
		public float SmoothSpeed = 5f;

		public float pointAnimDurationSec = 2f;
		private float pointAnimTimer = 0f;

		public bool bTestValues = false;
		public float TestDeltaMovement = 0f;
		private float savedDisplayedDeltaMov;
		private float displayedDeltaMov = 0.0f;

		// these are reference images
		public GameObject GreenLine;
		public GameObject RedLine;
		
		void Update()
		{
		    if (EditMenuController.bIsEditMode)
		    {
				GreenLine.transform.localScale = new Vector3(1, 1, 1);
				RedLine.transform.localScale = new Vector3(1, 1, 1);
				return;
		    }

			// will hold data val
			float currDelta = 0f;
			float deltaMov = 0f;


			// if completed laps has changed, cancel everything
			if (this.currLap != DataAccessor.CompletedLaps)
			{
				// A new lap clears the history and the displayed value, so no movement is shown
				// until the buffer fills again.
				this.displayedDeltaMov = 0f;
				this.previousDeltaList.Clear();
				this.currLap = DataAccessor.CompletedLaps;
			}
			
			if (this.bTestValues)
			{
				// Test movement is in milliseconds, e.g. 25 gives 0.025 s.
				deltaMov = this.TestDeltaMovement / 1000f;
			}
			else
			{
				currDelta = DataAccessor.Delta;

				// check we don't have a full list
				if (this.previousDeltaList.Count < this.previousListMaxSize )
				{
					// no old data yet to use, add first one and exit
					this.previousDeltaList.Add(currDelta);

					
					// Both bars stay hidden until previousListMaxSize samples exist, which is 40
					// frames by default.
					GreenLine.transform.localScale = default(Vector3);
					RedLine.transform.localScale = default(Vector3);
					return;
				}
				
				var prevFirstDeltaOnList = this.previousDeltaList[0];
				// Change over the buffered frames: current delta minus the oldest sample.
				deltaMov = currDelta - prevFirstDeltaOnList;
			}
			


			// reset point anim timer
			if (deltaMov != savedDisplayedDeltaMov)
			{
				// Compared against the previous frame's displayed value, so the timer resets
				// almost every frame while the value moves.
				this.pointAnimTimer = 0f;
			}
			// track this
			this.savedDisplayedDeltaMov = this.displayedDeltaMov;


			// Lerp fraction reaches 1 after pointAnimDurationSec, which is 2 s by default;
			// Mathf.Lerp clamps beyond that.
			pointAnimTimer += Time.deltaTime;
			// set normalised value
			float normalisedLerpVal = pointAnimTimer / pointAnimDurationSec;

			//
			// set the smoothed version of the delta too
			//
			displayedDeltaMov = Mathf.Lerp(this.savedDisplayedDeltaMov, deltaMov, normalisedLerpVal);


			// cap at limit
			float resizeRatio = Mathf.Min(Mathf.Abs(displayedDeltaMov), TimeRange);
			// place along proper range 
			resizeRatio /= TimeRange;

			
			// green and red line, set one to 0 scale if relevant and vice versa
			if (displayedDeltaMov < 0)
			{
				RedLine.transform.localScale = default(Vector3);
				GreenLine.transform.localScale = new Vector3(resizeRatio, 1, 1);
			}
			else if (displayedDeltaMov > 0)
			{
				GreenLine.transform.localScale = default(Vector3);
				RedLine.transform.localScale = new Vector3(resizeRatio, 1, 1);
			}
			else
			{
				// equal on nose
				GreenLine.transform.localScale = default(Vector3);
				RedLine.transform.localScale = default(Vector3);
			}



			if (!bTestValues)
			{
				// add fo next frame if not empty
				this.previousDeltaList.Add(currDelta);

				if (this.previousDeltaList.Count > this.previousListMaxSize )
				{
					// remove oldest
					this.previousDeltaList.RemoveAt(0);
				}
			}
		}

	}
