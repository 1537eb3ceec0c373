/*
 * Shows the session time left when no lap total is known and the remaining laps otherwise, setting
 * the paired label's text to match.
 */
using UnityEngine;

public class TimeLapUpdater : UpdateTextData {

    public UpdateTextData Label;
    // Update is called once per frame
	void Update () {
        if (EditMenuController.bIsEditMode)
        {
            TextString = "00:00:00";
            return;
        }

        if (DataAccessor.TotalLaps <= 0)
        {
            Label.TextString = "SESSION TIME";
            TextString = Formatting.GetStringForTime(DataAccessor.SessionTimeLeft);
        }
        else
        {
            Label.TextString = "REMAINING LAPS";
            int curLap = DataAccessor.CompletedLaps;
            int totalLaps = DataAccessor.TotalLaps;
            // The clamp keeps remaining laps from going below zero. For example, 11 completed of
            // 10 gives 0.
            if (curLap > totalLaps)
            {
                curLap = totalLaps;
            }
            TextString = (totalLaps - curLap).ToString();
        }
	}
}
