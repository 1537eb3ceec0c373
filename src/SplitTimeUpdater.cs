using System;
using Shared;
using UnityEngine;

/// <summary>
/// Shows the split-time gap for the chosen comparison, refreshed only when the current sector
/// changes, signed and optionally coloured by gain or loss.
/// </summary>
public class SplitTimeUpdater : UpdateTextData
{
    // public enums
    public enum SplitTypeE
    {
        PersonalBest,
        OptimalSectors,
        SessionBest,
    }

    // public vars
    public SplitTypeE SplitType;
    public bool bClearAfterTime = true;
    public float DisplayTime = 10f;
    public bool bColourGainLoss = true;
    public Color GainColor = Color.green;
    public Color LossColor = Color.red;

    // private vars
    private int lastSectorReported = -1;
    /// <summary>
    /// Starts at -1 so the first Update always counts as a session change.
    /// </summary>
    private int currSession = -1;


    // clear the widget text after the display time
    System.Collections.IEnumerator ClearAfterDelay()
    {
        // Each sector change starts another coroutine, so an older one can clear a newer split
        // before its own display time has passed.
        yield return new WaitForSeconds(DisplayTime);

        TextString = string.Empty;
    }

    private void Update()
    {
        // update text
        if (EditMenuController.bIsEditMode)
        {
            TextString = "0.000";

            ResetToDefaultColour();
            return;
        }

        // reset when session changes
        if (currSession != DataAccessor.SessionType)
        {
            if (bClearAfterTime)
            {
                TextString = string.Empty;
            }
            else
            {
                TextString = "0.000";

                ResetToDefaultColour();
            }

            // Recorded after the reset so the reset runs once per session change, not every frame.
            currSession = DataAccessor.SessionType;
        }

        // update sector time on change
        if (DataAccessor.CurrentSector != lastSectorReported)
        {
            // Recorded before the split is read, so a split is shown once per sector change even
            // if its value later updates within that sector.
            lastSectorReported = DataAccessor.CurrentSector;

            // get time depending on type
            float splitTime = 0f;

            if (SplitType == SplitTypeE.PersonalBest)
            {
                splitTime = DataAccessor.SplitTimePB;
            }
            else if (SplitType == SplitTypeE.SessionBest)
            {
                splitTime = DataAccessor.SplitTimeSessionBest;
            }
            else if (SplitType == SplitTypeE.OptimalSectors)
            {
                splitTime = DataAccessor.SplitTimeOptimal;
            }

            // create time text

            // override display formatting for gain/loss
            float newVal = Mathf.Abs(splitTime);
            // The sign is dropped here and added back as a prefix, so the formatting only ever
            // sees a positive span.
            TimeSpan time = TimeSpan.FromSeconds(Math.Round(newVal, 3, MidpointRounding.AwayFromZero));
            
            // rest of code assumes there is a single zero preceding the colon - any more than 1 columns impacts alignment
            // so hack it if we have Rfactor 1 t/laps or f1 2017 etc .001 values
            int minutes = time.Minutes % 10; // slightly easier to read seeing there's only ever one number before the :
            string str = string.Empty;

            // Under a minute the minutes and colon are left out, so 3.5 seconds shows as 3.500.
            if (minutes == 0)
            {
                // format: ss.ms
                str = string.Format("{1:#0}.{2:000}", minutes, time.Seconds, time.Milliseconds);
            }
            else
            {
                // format: m:ss.ms
                str = string.Format("{0:#}:{1:#0}.{2:000}", minutes, time.Seconds, time.Milliseconds);
            }

            // modify text string depending on time gain/loss or nothing
            if (splitTime < 0)
            {
                // split gain
                str = "-" + str;
            }
            else if (splitTime > 0)
            {
                // split loss
                str = "+" + str;
            }

            // display string
            TextString = str;

            // check for colour change
            if (bColourGainLoss)
            {
                if (splitTime < 0)
                {
                    ChangeColour(GainColor, false);
                }
                else if (splitTime > 0)
                {
                    ChangeColour(LossColor, false);
                }
                else if (splitTime == 0)
                {
                    ResetToDefaultColour();
                }
            }

            // clear text after a while
            if (bClearAfterTime)
            {
                // Started only when a sector change was handled, so the text stays cleared until
                // the next sector.
                StartCoroutine(ClearAfterDelay());
            }
        }
    }
}
