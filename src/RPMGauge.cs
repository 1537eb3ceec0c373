/*
 * Sets up an RPM dial. It works out the top of the scale from the car's max RPM or a fixed value,
 * fills the element placer with one label per 1000 RPM and rebuilds the ticks. It then shares the
 * degrees-per-RPM ratio and minimum with DynamicRPMReader through static fields. SetOptions pushes
 * the redline and telltale settings into the placer before resetting. Update resets again when the
 * dynamic max RPM changes or the placer asks.
 */
using UnityEngine;
using TMPro;

public class RPMGauge : BaseGauge
{
    [Header("RPM_Objects")]
    public GameObject TellTale;

    [Header("RPM_Colours")]
    public Color RedlineColour = Color.red;

    [Header("RPM_Settings")]
    public bool bShowRedline = false;
    public bool bShowTelltale = false;
	public bool bDivByHundred = false;
    public float RedlinePercent = 0.9f;
    public bool bDynamicMaxRPM = true;
    public int FixedMaxRPM;
    public int MinimumRPM;

    PlaceGaugeElements placeGaugeElem;

    /// <summary>
    /// The placer's own text radius and scale, captured in Start and restored whenever labels are
    /// not divided by 100.
    /// </summary>
    float defaultTextRadius;
    float defaultTextScale;

    /// <summary>
    /// Raw MaxRPM seen at the last reset. Update compares against it to detect a change.
    /// </summary>
    float lastMaxRPM;

    // Use this for initialization
    void Start()
    {
        placeGaugeElem = ElementSpawner.GetComponent<PlaceGaugeElements>();

        // These are captured before SetOptions, because ResetGauge may overwrite them in by-100
        // mode.
        defaultTextRadius = placeGaugeElem.TextRadius;
        defaultTextScale = placeGaugeElem.TextScale;
        SetOptions();
    }

    public void SetOptions()
    {
        SetBaseOptions(placeGaugeElem);
        TellTale.SetActive(bShowTelltale);
        LabelObj.GetComponent<Renderer>().material.color = TextColour;
        placeGaugeElem.bDynamicMaxRPM = bDynamicMaxRPM;
        placeGaugeElem.bShowRedline = bShowRedline;
        placeGaugeElem.RedlineColour = RedlineColour;
        placeGaugeElem.RedlinePercent = RedlinePercent;

		ResetGauge();
    }

    void ResetGauge()
    {
        int div = 1000;
        if (bDivByHundred)
        {
            div = 100;
        }

        float maxRPM = GetMaxRPM();

        float totalRPM = maxRPM - MinimumRPM;
        // Steps are always 1000 RPM wide and the division truncates. For example, a fixed range of
        // 7500 gives 7 steps labelled up to 7000, while the needle ratio still spans 7500.
        placeGaugeElem.ValueSteps = (int)(totalRPM / 1000);


        float rpm = MinimumRPM;
        placeGaugeElem.ValueStepNumbers.Clear();

        for (int i = 0; i <= placeGaugeElem.ValueSteps; ++i)
        {
            // For example, 7000 RPM shows as "7" when divided by 1000 and as "70" when divided by
            // 100.
            int rpmVal = (int)(rpm / div);
            placeGaugeElem.ValueStepNumbers.Add(rpmVal.ToString());
            rpm += 1000;
        }

        TextMeshPro labelText = LabelObj.GetComponent<TextMeshPro>();

        if (bDivByHundred)
        {
            placeGaugeElem.TextRadius = 1.63f;
            placeGaugeElem.TextScale = 0.2f;
            labelText.text = "RPM x 100";
        }
        else
        {
            placeGaugeElem.TextRadius = defaultTextRadius;
            placeGaugeElem.TextScale = defaultTextScale;
            labelText.text = "RPM x 1000";
        }

        placeGaugeElem.ResetGaugeElements();

        // For example, a RangeAngle of 270 over a range of 9000 gives 0.03 degrees per RPM.
        float rotRatio = RangeAngle / totalRPM;
        DynamicRPMReader.RPMRatio = rotRatio; // just a static to share value here, a common update could be done
        DynamicRPMReader.MinimumRPM = MinimumRPM;

        // may need to update the position of the telltale.
        if (TelltaleUpdater.TelltaleUpdaterRef)
        {
            // Zeroes the telltale's stored angle so it follows the needle again on the new scale.
            TelltaleUpdater.TelltaleUpdaterRef.ResetNeedle();
        }
    }

    float GetMaxRPM()
    {
        // Used as the fixed fallback, and also when the dynamic rounding returns 1000.
        float maxRPM = 10000;
        if (bDynamicMaxRPM)
        {
            // rounded up to next 1000.
            maxRPM = Shared.Conversions.RoundUpToNearestThousand(DataAccessor.MaxRPM + 1);
            if (maxRPM == 1000)
            {
                maxRPM = 10000;
            }
        }
        else
        {
            maxRPM = FixedMaxRPM;
        }

        // The raw value is recorded even in fixed mode. Update only compares it in dynamic mode.
        lastMaxRPM = DataAccessor.MaxRPM;
        return maxRPM;
    }

	// Update is called once per frame
	void Update () 
	{
        // In fixed mode, only the placer's bUpdate flag triggers a rebuild.
        if ((bDynamicMaxRPM && lastMaxRPM != DataAccessor.MaxRPM) || placeGaugeElem.bUpdate)
        {
            // update
            ResetGauge();
        }
	}
}
