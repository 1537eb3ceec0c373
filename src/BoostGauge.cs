using UnityEngine;

/// <summary>
/// Boost dial. The scale comes from the car's maximum boost, or from a fixed user limit.
/// </summary>
public class BoostGauge : BaseGauge
{
    [Header("Boost_Settings")]
    public bool bDynamicMaxBoost = true;
    public float FixedMaxBoost;
    public float StepSize = 1f;
    public float MinBoost = 0;

    private float lastSetMaxBoost;
    private string lastCarModel;

    PlaceGaugeElements placeGaugeElem;
    // Use this for initialization
    void Start()
    {
        placeGaugeElem = ElementSpawner.GetComponent<PlaceGaugeElements>();

        SetOptions();
    }

    public void SetOptions()
    {
        SetBaseOptions(placeGaugeElem);
        ResetGauge();
    }

    void ResetGauge()
    {
        float maxBoost;
        if (bDynamicMaxBoost)
        {
            maxBoost = DataAccessor.MaxTurboBoost;
            // A reported maximum of zero means no data yet, so a 3-unit scale is used until a real
            // value arrives.
            if (maxBoost == 0) // data may not be fully ready, use a default, shouldn't be seen by user as in Demo they will see data
            {
                maxBoost = 3f;
            }
        }
        else
        {
            maxBoost = FixedMaxBoost;
        }

        lastSetMaxBoost = maxBoost;
        lastCarModel = DataAccessor.CarModel;

        float totalBoost = maxBoost - MinBoost;
        // Steps are truncated: a range of 2.5 with a step of 1 gives 2 steps, and the last label
        // reads max-ish rather than exactly 2.5.
        int steps = (int)(totalBoost / StepSize);
        
        placeGaugeElem.ValueSteps = steps;

        float bst = MinBoost;
        // For this car model the labels start one unit above the minimum, while the needle scale
        // still uses MinBoost.
        if (DataAccessor.CarModel == "lotus_98t")
        {
            bst = MinBoost + 1;
        }

        // A range below StepSize makes steps zero and this division infinite.
        float bstIncrement = totalBoost / steps;

        placeGaugeElem.ValueStepNumbers.Clear();

        for (int i = 0; i <= placeGaugeElem.ValueSteps; ++i)
        {
            // Labels use a comma as the decimal separator regardless of culture, for example 1.5
            // becomes "1,5".
            string bstString = bst.ToString("0.#").Replace('.', ',');
            placeGaugeElem.ValueStepNumbers.Add(bstString);

            bst += bstIncrement;
        }

        placeGaugeElem.ResetGaugeElements();

        // The needle rotates RangeAngle degrees across the whole boost range; the ratio converts
        // boost above MinBoost into degrees.
        float rotRatio = RangeAngle / totalBoost;
        BoostNeedleUpdater.ValueDegreeRatio = rotRatio; // just a static to share value here, a common update could be done

        BoostNeedleUpdater.MinimumVal = MinBoost;
    }

	// Update is called once per frame
	void Update () 
    {
		// && binds tighter than ||, so bUpdate forces a rebuild whatever the dynamic setting. Any
		// rebuild still waits for a non-zero reported maximum.
		if (bDynamicMaxBoost && (lastSetMaxBoost != DataAccessor.MaxTurboBoost || lastCarModel != DataAccessor.CarModel) || placeGaugeElem.bUpdate) 
        {
            if (DataAccessor.MaxTurboBoost != 0)
            {
                // update
                ResetGauge();
            }
        }
	}
}
