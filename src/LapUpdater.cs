/*
 * Shows the current lap each frame, as "current/total" when a total is known and bShowTotal is
 * set. In edit mode it shows fixed preview text instead.
 */
using UnityEngine;

public class LapUpdater : UpdateTextData
{
    public bool bShowTotal = true;

    private void Update()
    {
        if (EditMenuController.bIsEditMode)
        {
            if (bShowTotal)
            {
                TextString = "20/20";
            }
            else
            {
                TextString = "20";
            }

            return;
        }

        // Completed laps plus one is the lap being driven. With 10 total and 10 completed this
        // gives 11, and the clamp below turns it into "10/10".
        int curLap = DataAccessor.CompletedLaps + 1;

        if (DataAccessor.TotalLaps > 0 && bShowTotal)
        {
            int totalLaps = DataAccessor.TotalLaps;
            if (curLap > totalLaps)
            {
                curLap = totalLaps;
            }
            TextString = curLap + "/" + totalLaps;
        }
        else
        {
            // Without a total the lap number is not clamped.
            TextString = curLap.ToString();
        }
    }
    
}
