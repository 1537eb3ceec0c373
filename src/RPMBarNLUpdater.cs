using Shared;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lights a fixed number of bars piecewise-linearly between tick RPM points, mapping each tick to a
/// bar position in TickPositions.
/// </summary>
public class RPMBarNLUpdater : MonoBehaviour
{
    public int TestRPM = 5000;
    public int TestMAXRPM = 6000;
    int prevMaxRPM = -1;
    public bool UseTestRPM;

    public bool CreateDynamicBar;
    public RPMBarBuilder rpmBarBuilder;
    public Transform RPMBars;
    private MeshRenderer[] _RPMBars;

    List<int> TickRPMTable;

    // Use this for initialization
    void Start()
    {
        //create dynamic bars
        if (CreateDynamicBar)
        {
            rpmBarBuilder.CreateDynamicBar();
            _RPMBars = GetComponentsInChildren<MeshRenderer>();
        }
        else
        {
            _RPMBars = RPMBars.GetComponentsInChildren<MeshRenderer>();
        }

        //Hide all the bars
        foreach (MeshRenderer c in _RPMBars)
        {
            c.enabled = false;
        }
    }

    /// <summary>
    /// Bar indices for each of the seven tick RPMs; the last entry, 100, assumes 100 bars, and
    /// CalculateNumBars indexes this alongside TickRPMTable.
    /// </summary>
    public int[] TickPositions = { 0, 11, 23, 37, 54, 75, 100 };

    // Update is called once per frame
    void Update()
    {
        if (EditMenuController.bIsEditMode)
        {
            DisplayRPMBars(_RPMBars.Length);
            return;
        }

        //////////////////////////
        //setup default 
        int rpm = 0;
        int maxRpm = 0;

        //////////////////////////
        //setup from test data
        if (UseTestRPM)
        {
            rpm = TestRPM;
            maxRpm = TestMAXRPM;
        }

        //////////////////////////
        //get data
        else
        {
            rpm = DataAccessor.Rpm;
            maxRpm = DataAccessor.MaxRPM;
        }

        //ignore low or missing max rpm
        if (maxRpm < 4000)
        {
            return;
        }

        //calculate ticks if max rpm changed since last time
        if (maxRpm != prevMaxRPM)
        {
            // Rounding up gives the tick table a whole-thousand top, e.g. 7350 becomes 8000.
            maxRpm = Conversions.RoundUpToNearestThousand(maxRpm);
            var tickPoints = TickPoints.GetTickPointsForRPM(maxRpm);
            TickRPMTable = tickPoints.RPM;
        }

        //calculate effective RPM
        int effectiveRPM;
        // Index 6 assumes the tick table has at least seven entries.
        if (rpm < TickRPMTable[0])
        {
            //set 0
            effectiveRPM = 0;
        }
        else if (rpm >= TickRPMTable[6])
        {
            //set max
            effectiveRPM = _RPMBars.Length;
        }
        else
        {
            //lerp
            effectiveRPM = CalculateNumBars(rpm);
        }

        DisplayRPMBars(effectiveRPM);
    }

    void DisplayRPMBars(int numBars)
    {
        for (int i = 0; i < _RPMBars.Length; i++)
        {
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

    int CalculateNumBars(int currRPM)
    {
        //Find where we are on the RPM table
        int startIndex = 0;

        // The last matching range wins; ranges are half-open so a reading equal to a tick falls in
        // the range below it.
        for (int i = 0; i < TickRPMTable.Count - 1; i++)
        {
            if (currRPM > TickRPMTable[i] && currRPM <= TickRPMTable[i + 1])
            {
                startIndex = i;
            }
        }

        //Create the effective RPM by lerping across whatever two values in our table we fall between
        int numBarsForCurrentRange = TickPositions[startIndex + 1] - TickPositions[startIndex];
        int rpmSpread = TickRPMTable[startIndex + 1] - TickRPMTable[startIndex];

        //Determine where in the spread we are, apply to num bars to show
        int rpmStep = currRPM - TickRPMTable[startIndex];

        float rpmStepPer = (float)rpmStep / (float)rpmSpread;
        int currentNumBars = TickPositions[startIndex];
        // Worked example: table 1000 to 2000 at positions 11 to 23 and rpm 1500 gives 11 +
        // (int)(0.5 * 12) = 17 bars.
        currentNumBars += (int)(rpmStepPer * numBarsForCurrentRange);

        return currentNumBars;
    }
}
