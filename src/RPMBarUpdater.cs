/*
 * Drives an RPM bar widget from live or test data. OptionsUpdated loads the chosen preset into the
 * builder, starts a rebuild and sets guide and tick visibility. Update waits out the rebuild and
 * takes the new bar renderers once the builder flags them, then redraws the guide and ticks. It
 * then maps RPM over max RPM through the linear or non-linear curve and enables that share of the
 * leading bars.
 */
using Shared;
using UnityEngine;

public class RPMBarUpdater : MonoBehaviour
{
    [Header("Testing")]
    public bool bUseTestValues;

    [Header("Options")]
    public bool bNonLinearMode;
    public bool bDisplayRPMGuide;
    public bool bDisplayRPMTickPoints;

    [Header("Colours")]
    public bool bIgnoreDefaultColour;
    public Color CustomColour;

    [Header("Refs")]
    public GameObject Ticks;
    public RPMBarBuilder rpmBarBuilder;
    public RPMGuideDrawer RPMGuideDrawer;
    public RPMTicks _RPMTicks;

    [Header("ValueCurves")]
    public AnimationCurve LinearValueCurve;
    public AnimationCurve NonLinearValueCurve;

    MeshRenderer[] _RPMBars;
    public int RPMMax_TestVal = 10000;
    public int RPM_TestVal = 5000;

    public enum RPMBarBuilderPreset { None, Standard, Tight, Curve1, Curve2, LCDCurve, CDL }
    public bool bDisplayBottomGuide = true;

    public RPMBarBuilderPreset rpmBarPreset = RPMBarBuilderPreset.Standard;

    //Start range
    void Start()
    {
        OptionsUpdated();
    }

    public void OptionsUpdated()
    {
        //update preset
        if (rpmBarPreset != RPMBarBuilderPreset.None)
        {
            // The preset is loaded into the builder before the rebuild, so the new bars use its
            // values; with None the builder keeps its current settings.
            rpmBarBuilder.gameObject.GetComponent<RPMBarBuilderPersist>().LoadPreset(rpmBarPreset.ToString());
        }

        //update bars
        rpmBarBuilder.bShowGuide = bDisplayRPMGuide;
        rpmBarBuilder.RebuildBars();

        //update bottom guide
        RPMGuideDrawer.SetEnabled(bDisplayBottomGuide);

        //hide ticks
        _RPMTicks.gameObject.SetActive(bDisplayRPMTickPoints);
    }

    /// <summary>
    /// Holds the bar count from the last finished build; it stays 0 until then, so the bar loop
    /// does nothing before the first build.
    /// </summary>
    int numRPMSteps;

    //Update
    void Update()
    {
        // During a rebuild, _RPMBars still holds renderers of the bars that RebuildBars destroyed,
        // so nothing is touched until the new set is flagged.
        if (rpmBarBuilder.bUpdate || rpmBarBuilder.bRebuilding)
        {
            return;
        }

        if (rpmBarBuilder.bNewMeshAvailable)
        {
            _RPMBars = rpmBarBuilder.GetRPMMeshes();
            numRPMSteps = rpmBarBuilder.NumberElements;

            //updated drawn objects
            RPMGuideDrawer.RedrawGuide(rpmBarBuilder);
            if (bDisplayRPMTickPoints) _RPMTicks.RebuildTickPoints();
        }

        UpdateFromValueCurve();
    }

    /// <summary>
    /// Returns max RPM from test or live data, passed through Conversions.RoundUpToNearestThousand
    /// only when tick points are shown.
    /// </summary>
    public int GetMaxRPM()
    {
        int maxRPM = 0;

        //setup from test data
        if (bUseTestValues)
        {
            if (bDisplayRPMTickPoints)
            {
                maxRPM = Conversions.RoundUpToNearestThousand(RPMMax_TestVal);
            }
            else
            {
                maxRPM = RPMMax_TestVal;
            }
        }

        //get from data
        else
        {
            if (bDisplayRPMTickPoints)
            {
                maxRPM = Conversions.RoundUpToNearestThousand(DataAccessor.MaxRPM);
            }
            else
            {
                maxRPM = DataAccessor.MaxRPM;
            }
        }

        return maxRPM;
    }

    //Animation Curve update method
    void UpdateFromValueCurve()
    {
        float currentPercent = 0f;

        if (EditMenuController.bIsEditMode)
        {
            //in edit mode want to show the max amount
            currentPercent = 1f;
        }
        else
        {
            int currRPM;

            //calc value based on data
            int maxRPM = GetMaxRPM();

            // A max of zero would give a non-finite fraction, so the bars keep their last state.
            if (maxRPM == 0)
            {
                return;
            }

            if (bUseTestValues)
            {
                currRPM = RPM_TestVal;
            }
            else
            {
                currRPM = DataAccessor.Rpm;
            }

            currentPercent = (float)currRPM / (float)maxRPM;
        }

        // An RPM above max or below zero skips the update and leaves the bars as last drawn.
        if (currentPercent < 0f || currentPercent > 1f)
        {
            return;
        }


        float currTarget = 0f;

        //Evaluate the curve 
        if (bNonLinearMode)
        {
            currTarget = NonLinearValueCurve.Evaluate(currentPercent);
        }
        else
        {
            currTarget = LinearValueCurve.Evaluate(currentPercent);
        }

        //Calculate number of bars
        int numBars = Mathf.RoundToInt(currTarget * numRPMSteps);

        //Hide any bars we shouldn't be showing
        for (int i = 0; i < numRPMSteps; i++)
        {
            // Example: with 20 segments, a fraction of 0.5 that the curve maps to 0.5 rounds to 10
            // bars, so bars 0 to 9 are shown.
            if (i < numBars)
            {
                _RPMBars[i].enabled = true;
            }
            else
            {
                _RPMBars[i].enabled = false;
            }
        }
    }
}
