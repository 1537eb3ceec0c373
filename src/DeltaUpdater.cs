using UnityEngine;
using UnityEngine.UI;


	// not only updates delta, but can be inherited from for different delta outputs
	public class DeltaUpdater : UpdateTextData 
	{
		private int currLap = -1;
		[Header("Testing")]
		public bool bUseTestValues;
		public float TestDelta;

		private string formatString;
		private float currentDelta;

		public int PrecisionPlaces = 2;
		public bool bCapDelta = true;

		[Header("Colours")]
		public bool bColourGainLoss = true;
		public Color GainColor = Color.green;
		public Color LossColor = Color.red;

		[Header("Smoothing")]
		public float SmoothSpeed = 0.15f;
		private SmoothValue smoothValue = new SmoothValue();

		void OnEnable()
		{
			this.smoothValue.Reset();
		}

		void Update()
		{
		    // Rebuilt every frame so precision changes from the edit panel show at once.
		    this.formatString = Formatting.GetFormatStringForPrecision(this.PrecisionPlaces);

		    if (EditMenuController.bIsEditMode)
		    {
		        // In edit mode the format string itself is shown as a sample.
		        TextString = this.formatString;

				this.ResetToDefaultColour();
				return;
		    }

			if (this.bUseTestValues)
			{
				this.currentDelta = this.TestDelta;
			}
			else
			{
				this.currentDelta = DataAccessor.Delta;
			}

			//
			// cap basic values first
			//
		    if (bCapDelta)
		    {
		        // Clamps to ±99.99 so the text width stays bounded.
		        if (currentDelta > 99.99)
		        {
		            currentDelta = 99.99f;
		        }
		        else if (currentDelta < -99.99)
		        {
		            currentDelta = -99.99f;
		        }
		    }

			
			// do checks for changes to laps etc
			if (this.currLap != DataAccessor.CompletedLaps)
			{
				// stop the smoother so we don't see large delta immediately
				this.smoothValue.Reset();

				this.currLap = DataAccessor.CompletedLaps;
				// On a new lap the delta is zeroed as well as the smoother, so the display eases
				// back in from 0.
				this.currentDelta = 0f;
			}


			// do smoothing
			this.currentDelta = this.smoothValue.SmoothDamp(this.currentDelta, this.SmoothSpeed);


		    
			

			// finally set values	
			if (this.currentDelta > 0)
			{
				// format includes a '+' with '-' included automatically
			    TextString = this.currentDelta.ToString("+" + this.formatString);
			}
			else
			{
				// 0 included
			    TextString = this.currentDelta.ToString(this.formatString);
			}
            
			
			
			// determine if we're losing or gaining
			if (this.bColourGainLoss)
			{
				if (this.currentDelta > 0)
				{
					// A positive delta counts as a loss (red) and a negative one as a gain
					// (green).
					this.ChangeColour(LossColor, false);
				}
				else if (this.currentDelta < 0)
				{
					this.ChangeColour(GainColor, false);
				}
				else if (this.currentDelta == 0)
				{
					this.ResetToDefaultColour();
				}
			}
		}
	}
