using UnityEngine;


	public class RPMBarSolidUpdater : SolidBarBase 
	{
		public bool bTestRPM;
		public int TestMaxRPM = 10000;
		public int TestRPM = 5000;
		public bool bUseShiftColour;
		public Color ShiftColour = Color.red;

		public Gradient RPMGrad;
		public int SelectedGradient;
		public Gradient[] RPMGradients;

		public Texture2D GradientTexture;
		
		public bool bUseGradient;

		public bool bNonLinear;
		public AnimationCurve NonLinearValueCurve;

		
		private Texture _texture;

		private MeshRenderer _meshRend;

		private bool bGradTextSet;
		
		// Use this for initialization
		void Start () 
		{
			this.Init();
		}
	
		public void Init()
		{
			base.Init();

			this._meshRend = this.BarObject.GetComponent<MeshRenderer>();

			// SelectedGradient must lie within RPMGradients, otherwise this throws.
			this.RPMGrad = this.RPMGradients[this.SelectedGradient];

			// Cleared so the next gradient texture does not destroy the texture currently
			// assigned, which may be a shared asset.
			bGradTextSet = false;

			ApplyColour(1.0f);
		}
		
		// Update is called once per frame
		void Update () 
		{
		    if (EditMenuController.bIsEditMode)
		    {
				// In edit mode the bar is shown full so its whole length can be seen while
				// arranging.
				this.SetBarSize(1f);
				return;
		    }

			int maxRPM = DataAccessor.MaxRPM;
			int rpm = DataAccessor.Rpm;

			//
			// deal with test values
			//
			if (this.bTestRPM)
			{
				maxRPM = this.TestMaxRPM;
				rpm = this.TestRPM;
			}

			//
			// colour and position of bar sensitive to this value
			//
			if (maxRPM <= 0)
			{
				// Skips the frame when there is no valid max RPM, avoiding a division by zero
				// below.
				return;
			}

			// get ratio
			float ratio = (float)rpm / (float)maxRPM;

			// turn into a value which makes the bar look as though it's been in a 'display' like scenario
			// NB this only works if the values it's been taken from are 'simulated' rather than actual
			// we could add an aspect to check for this probably if required
			float displayValue = ratio;
			if (this.bNonLinear)
			{
				// The curve remaps the raw ratio, e.g. a curve may spread the upper RPM range over
				// more of the bar.
				displayValue = this.NonLinearValueCurve.Evaluate(ratio);
			}

			// set the bar size amount
			SetBarSize(displayValue);

			// make the color
			ApplyColour(displayValue);
		}


		// put here to be referenced by elsewhere as well
		private void ApplyColour(float ratio)
		{
			// new 'shift alarm' override colour
			if (this.bUseShiftColour && ratio >= DashboardSettings.RPMShiftPoint)
			{
				// The shift colour is a plain colour, so any gradient texture is removed first; one
				// made here is destroyed, and the next gradient starts again from GradientTexture.
				if (this._meshRend.material.mainTexture != null)
				{
					if (bGradTextSet)
					{
						Destroy(this._meshRend.material.mainTexture);
					}
					this._meshRend.material.mainTexture = null;
				}
				bGradTextSet = false;

				// cant get it to go nice in here, just make it a final solid colour
				SetColour(ShiftColour);
				return;
			}

			if (this.bUseGradient)
			{
				//
				// GENERATED COLOUR TEXTURE (GRADIENT)
				//

				_meshRend.material.color = Color.white;
				if (_meshRend.material.mainTexture == null)
				{
					_meshRend.material.mainTexture = GradientTexture;
				}
				
				// create a new one based on the display value
				// For actual gradient
				// IMPORTANT!! Width 1, length = colors.length
				// At least one colour, so no RPM (or a negative reading) still gives a valid texture.
				int colCount = Mathf.Max(1, (int)(ratio * 10000));

				Color[] cols = new Color[colCount];
				float pointInc = ratio / colCount;
				
				for (int i = 0; i < colCount; i++)
				{
					cols[i] = this.RPMGrad.Evaluate(i * pointInc);
				}
				Texture2D gradTex = new Texture2D(1, colCount);
				gradTex.SetPixels(cols);
				gradTex.Apply();

				//
				// CHANGE - not destroying an asset like this
				//
				// destroy existing
				if (bGradTextSet && this._meshRend.material.mainTexture != null)
				{
					// Only textures created here are destroyed, as tracked by bGradTextSet, so the
					// assigned GradientTexture asset survives.
					Destroy(this._meshRend.material.mainTexture);
				}
				// use as texture
				_meshRend.material.mainTexture = gradTex;
				this.bGradTextSet = true;
			}
			else
			{
				//
				// CLEAR, UNLIT
				//
				if (this._meshRend.material.mainTexture != null)
				{
					this._meshRend.material.mainTexture = null;
				}

				//
				// SET DEFAULT COLOUR
				//
				SetColour(this.DefaultColour);
			}
		}


	}
