/*
 * Builds a row of RPM shift lights and drives them each frame. Init sets bIsInitilising so that
 * Update pauses. It then calls InitialiseLights to instantiate the chosen light and backing
 * prefabs, and InitialiseRPMThresholds to give each light a threshold from RPMRangeType around
 * DashboardSettings.RPMShiftPoint. BlinkCycle flips bBlinkOff on a fixed interval. Update turns
 * rpm/max into a ratio, which edit mode, blinking and the pit limiter can override, and passes it
 * to every light. When bShowDRS is set, lights 0 and 1 show DRS state instead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RPMLightController : MonoBehaviour
{
	public enum LightType
	{
		Normal,
		Flat,
		Bright,
		Dash,
		FlatSquare
	}

	public enum LightBackingType
	{
		None,
		LED,
		LEDP,
		LEDP_Bezel,
		Bulb,
		Bulb2,
		BlackCircle,
		BlackSquare,
		LEDGrey,
	}

	public enum RPMRangeTypes
	{
		Peak,
		PeakStep,
		NonLinearFullRange,
		Mirror,
		Custom
	}

	/// <summary>
	/// When true, NumberOfLights lights are spaced evenly. When false, the light count comes from
	/// RPMLightColourList and each new light takes the position of the existing light at the same
	/// index.
	/// </summary>
	[HideInInspector]
	public bool bFullEdit = false;

	[HideInInspector]
	public bool bIsInitilising = false;

	[HideInInspector]
	public int LoadedFileVersion = -1;

	[Header("Testing")]
	public bool bUseTestValues;
	public int TestMAXRPM = 10000;
	public int TestRPM;

	[Header("Display Options")]
	public GameObject Background;
	public bool bShowBackground = false;

	[Header("Blinking")]
	public bool bBlinkEnabled = true;
	public float BlinkThreshold = 0.98f;
	bool bBlinkOff = false;
	/// <summary>
	/// This is read only in Start, when the blink timer is scheduled, so later changes do not alter
	/// the blink rate.
	/// </summary>
	float BlinkTime = 0.2f;

	[Header("Alarm")]
	public bool bAlarmEnabled = true;
	public float AlarmThreshold = 0.98f;
	public Color AlarmColour = Color.red;

	[Header("Lights")]
	public int NumberOfLights = 12;
	public float LightStepSize = 1.254545f;
	public int ShiftLight = 9;
	public int ShiftLightMirror = 6;
	public bool bShowDRS = false;
	public LightType SelectedLightType = LightType.Normal;
	public GameObject[] LightPrefabs;
	public List<Color> RPMLightColourList;
	public List<RPMLight> RPMLights;

	[Header("Light Backing")]
	public LightBackingType SelectedLightBacking = LightBackingType.LED;
	public GameObject[] LightBackingPrefabs;
	public bool bTintBacking = false;
	public float TintAlpha = 0.5f;

	[Header("RPM Type")]
	public RPMRangeTypes RPMRangeType = RPMRangeTypes.Peak;
	public float RPMPeakRangeStart = 0.85f;
	public AnimationCurve RPMNonLinearCurve;
	public List<float> RPMPeakStepValues = new List<float> { 0.920f, 0.950f, 0.960f };
	public List<float> RPMCustomStepValues = new List<float>();

	void Start()
	{
		InvokeRepeating("BlinkCycle", 0f, BlinkTime);
		Init();
	}

	void BlinkCycle()
	{
		bBlinkOff = !bBlinkOff;
	}

	public void Init()
	{
		bIsInitilising = true;
		InitialiseLights();
		InitialiseRPMThresholds();

		if (Background)
		{
			Background.SetActive(bShowBackground);
		}

		SizeCollider();
		bIsInitilising = false;
	}

	void SizeCollider()
	{
		if (bFullEdit)
		{
			GameObject RootWidget = gameObject.transform.parent.gameObject;
			BoxCollider collider = RootWidget.GetComponent<BoxCollider>();


			if (bShowBackground)
			{
				collider.size = new Vector2(16, 1.5f);
			}
			else
			{
				// Example: 12 lights × 1.254545 gives a collider about 15.05 wide, just under the
				// 16 used when the background is shown.
				float newSize = NumberOfLights * LightStepSize;
				collider.size = new Vector2(newSize, 1.5f);
			}
		}
	}

	void InitialiseLights()
	{
		List<RPMLight> NewLights = new List<RPMLight>();
		int lightCount;
		float startXPos = 0f;
		if (bFullEdit)
		{
			lightCount = NumberOfLights;
			int actualNumber = lightCount - 1;
			// This centres the row on the origin. For 12 lights, the first sits at -(11 × 1.254545
			// / 2) ≈ -6.9 and the last at about +6.9.
			startXPos = -(actualNumber * LightStepSize / 2);
		}
		else
		{
			lightCount = RPMLightColourList.Count;
		}

		for (int i = 0; i < lightCount; i++)
		{

			//apply prefab
			Object prefab = LightPrefabs[(int)SelectedLightType];
			GameObject newGO = Instantiate(prefab, gameObject.transform) as GameObject;

			if (bFullEdit)
			{
				//set position
				newGO.transform.localPosition = new Vector3(startXPos + (i * LightStepSize), 0f, 0f);
			}
			else
			{
				newGO.transform.localPosition = RPMLights[i].transform.localPosition;
			}

			// Backing value 0 (None) adds no backing. Other values are shifted down by one, so LED
			// uses LightBackingPrefabs[0].
			if (SelectedLightBacking != 0)
			{
				//set backing prefab
				Object prefabBacking = LightBackingPrefabs[(int)SelectedLightBacking - 1];
				GameObject newBackingGO = Instantiate(prefabBacking, newGO.transform) as GameObject;
				newBackingGO.transform.SetParent(newGO.transform, false);

				if (bTintBacking)
				{
					Transform tintTransform = newBackingGO.transform.Find("Tint");
					if (tintTransform != null)
					{
						tintTransform.gameObject.SetActive(true);
						Color currCol = RPMLightColourList[i];
						Color newCol = new Color(currCol.r, currCol.g, currCol.b, TintAlpha);
						Material TintMaterial = tintTransform.gameObject.GetComponent<Renderer>().material;
						TintMaterial.color = newCol;
					}
				}


			}

			RPMLight light = newGO.GetComponent<RPMLight>();
			// The colour list is indexed per light, so in full-edit mode it needs at least
			// NumberOfLights entries.
			light.LightColour = RPMLightColourList[i];
			light.AlarmColour = AlarmColour;
			light.SetNormalColour();

			NewLights.Add(light);
		}

		// The old lights are destroyed only after the new ones are built, because non-full-edit
		// mode copies their positions.
		foreach (RPMLight light in RPMLights)
		{
			Destroy(light.gameObject);
		}
		RPMLights.Clear();

		RPMLights = NewLights.GetRange(0, NewLights.Count);
	}

	void InitialiseRPMThresholds()
	{
		if (ShiftLight > NumberOfLights)
		{
			ShiftLight = NumberOfLights;
		}

		// A single light cannot form two mirrored halves, so it falls back to Peak.
		if (NumberOfLights == 1 && RPMRangeType == RPMRangeTypes.Mirror)
		{
			RPMRangeType = RPMRangeTypes.Peak;
		}

		switch (RPMRangeType)
		{
			case RPMRangeTypes.Peak:
				{
					float Step = 0.020f;
					// Example: shift point 0.90, ShiftLight 9, 12 lights. The start is 0.90 - 9 ×
					// 0.02 = 0.72. Lights 0–8 get 0.72 to 0.88. Light 9 gets 0.90, and lights 10
					// and 11 get 0.92 and 0.94. With a shift point of 0.97, decTop is 1.03, so the
					// last three lights step by 0.03 / 3 = 0.01 and stay at or below 1.
					float currThreshold = (DashboardSettings.RPMShiftPoint - (ShiftLight * Step));
					float startThreshold = currThreshold;
					float bottomStep = Step;
					int ShiftLightBottomRemainder = RPMLights.Count - ShiftLight;

					float decTop = DashboardSettings.RPMShiftPoint + (ShiftLightBottomRemainder * Step);
					if (decTop > 1f)
					{
						//re-evaluate
						bottomStep = (1f - DashboardSettings.RPMShiftPoint) / ShiftLightBottomRemainder;
					}

					for (int i = 0; i < RPMLights.Count; i++)
					{
						RPMLight RPMLight = RPMLights[i];

						RPMLight.RPMThreshold = startThreshold;

						if (i < ShiftLight)
						{
							startThreshold += Step;
						}
						else
						{
							startThreshold += bottomStep;
						}
					}
					break;
				}
			case RPMRangeTypes.PeakStep:
				{
					float StepModifier = 0.025f;

					RPMPeakStepValues.Clear();
					RPMPeakStepValues.Add(DashboardSettings.RPMShiftPoint - (StepModifier * 3f));
					RPMPeakStepValues.Add(DashboardSettings.RPMShiftPoint - (StepModifier * 1f));
					RPMPeakStepValues.Add(DashboardSettings.RPMShiftPoint);

					int Step = Mathf.Max(1, RPMLights.Count / RPMPeakStepValues.Count);
					int StepValCount = 0;

					for (int i = 1; i <= RPMLights.Count; i++)
					{
						RPMLights[i - 1].RPMThreshold = RPMPeakStepValues[StepValCount];
						if (i % Step == 0 && StepValCount < RPMPeakStepValues.Count - 1)
						{
							StepValCount++;
						}
					}
					break;
				}
			case RPMRangeTypes.NonLinearFullRange:
				{
					SetThresholdsFromCurve(RPMNonLinearCurve);
					break;
				}
			case RPMRangeTypes.Mirror:
			{
				   float StepModifier = 0.020f;
					// The row lights from both ends toward the centre. With 12 lights, indices 5
					// and 6 get the shift point, 4 and 7 get 0.02 less, and so on down to 0 and 11
					// at 0.10 less. With an odd count such as 5, index 2 is both middle lights.
					ShiftLightMirror = (int)Mathf.Ceil(NumberOfLights / 2f);

					RPMLights[ShiftLightMirror-1].RPMThreshold = DashboardSettings.RPMShiftPoint;
					RPMLights[RPMLights.Count - ShiftLightMirror].RPMThreshold = DashboardSettings.RPMShiftPoint;

					float currThreshold = DashboardSettings.RPMShiftPoint - StepModifier;

					for (int i = ShiftLightMirror - 2; i >= 0; i--)
					{
						RPMLight leftLight = RPMLights[i];
						leftLight.RPMThreshold = currThreshold;

						RPMLight rightLight = RPMLights[RPMLights.Count - i - 1];
						rightLight.RPMThreshold = currThreshold;

						currThreshold = currThreshold - StepModifier;
					}

					break;
				}
			case RPMRangeTypes.Custom:
				{
					// A light without a value of its own (none set yet, or lights added) gets the shift point.
					while (RPMCustomStepValues.Count < RPMLights.Count) RPMCustomStepValues.Add(DashboardSettings.RPMShiftPoint);
					for (int i = 0; i < RPMLights.Count; i++)
					{
						RPMLights[i].RPMThreshold = RPMCustomStepValues[i];
					}
					break;
				}
		}
	}

	void SetThresholdsFromCurve(AnimationCurve curve)
	{
		for (int i = 0; i < RPMLights.Count; i++)
		{
			// The sample point runs from 0 to (n-1)/n, so with 12 lights the last one samples the
			// curve at 11/12 ≈ 0.917 and never at 1.
			float time = ((float)i / (float)RPMLights.Count);
			float threshold = curve.Evaluate(time);
			RPMLights[i].RPMThreshold = threshold;
		}
	}

	void Update()
	{
		if (bIsInitilising)
			return;

		float CurrRPMRatio;
		bool AlarmOn = false;
		if (EditMenuController.bIsEditMode)
		{
			// 10 is far above the thresholds set here, so every light shows as lit in edit mode.
			CurrRPMRatio = 10f;
		}
		else
		{
			if (bUseTestValues)
			{
				CurrRPMRatio = ((float)TestRPM / (float)TestMAXRPM);
			}
			else
			{
				CurrRPMRatio = ((float)DataAccessor.Rpm / (float)DataAccessor.MaxRPM);
			}

			// The alarm is decided from the real ratio before blinking can swap in -1 or 10.
			if (bAlarmEnabled && CurrRPMRatio >= AlarmThreshold)
				AlarmOn = true;

			if (bBlinkEnabled && CurrRPMRatio >= BlinkThreshold)
			{
				if (bBlinkOff)
				{
					// -1 is below every threshold and 10 is above every threshold, so alternating
					// between them flashes the whole row each BlinkTime.
					CurrRPMRatio = -1f;
				}
				else
				{
					CurrRPMRatio = 10f;
				}
			}

			// This check comes after the blink, so an active pit limiter shows a solid, fully lit
			// row.
			if (DataAccessor.PitLimiterOn)
				CurrRPMRatio = 10f;
		}

		for (int i = 0; i < RPMLights.Count; i++)
		{
			RPMLight currLight = RPMLights[i];

			if (bShowDRS && i == 0 && !DataAccessor.PitLimiterOn)
			{
				int DRS = DataAccessor.DRS;

				// Light 0 goes off for DRS 0 and on for DRS 1. For any other DRS value it keeps
				// whatever ratio it had last.
				if (DRS == 0)
					currLight.SetRPMRatio(0f);
				else if (DRS == 1)
					currLight.SetRPMRatio(10f);

				currLight.SetNormalColour();
			}
			else if (bShowDRS && i == 1 && !DataAccessor.PitLimiterOn)
			{
				int DRS = DataAccessor.DRS;

				if (DRS == 2)
					currLight.SetRPMRatio(10f);
				else
					currLight.SetRPMRatio(0f);

				currLight.SetNormalColour();
			}
			else
			{
				if (AlarmOn)
				{
					currLight.SetAlarmColour();
				}
				else
				{
					currLight.SetNormalColour();
				}

				currLight.SetRPMRatio(CurrRPMRatio);
			}
		}
	}
}
