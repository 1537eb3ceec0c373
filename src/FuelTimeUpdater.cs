/*
 * Estimates how long the fuel lasts as fuel times time per litre, smoothed over frames, and shows
 * it as a time. In a timed race with bDeltaToFinish, it shows the difference from the session time
 * left instead, green when the fuel outlasts the session and red otherwise.
 */
using UnityEngine;
using System;

public class FuelTimeUpdater : UpdateTextData 
{
	public bool bDeltaToFinish = false;
    SmoothValue smoothValue = new SmoothValue();
    
    /// <summary>
    /// Resetting on enable starts the smoothing afresh each time the widget is shown.
    /// </summary>
    void OnEnable()
    {
        smoothValue.Reset();
    }

	void Update () 
	{
		if(EditMenuController.bIsEditMode)
		{
            TextString = "-:--:--";
			return;
		}
        
		float timePerLitre = DataAccessor.TimePerLitre;
        float timeLeft = DataAccessor.Fuel * timePerLitre;
        // Zero or negative estimates skip smoothing and are shown as they are.
        if(timeLeft > 0)
        {
            timeLeft = smoothValue.SmoothDamp(timeLeft, 0.2f);
        }

        if(bDeltaToFinish == true
            && DataAccessor.SessionTimeLeft > 0 
            && DataAccessor.SessionType == (int)Shared.SessionType.Race //Only time based
            && timeLeft > 0
            )
        {
            float diff = timeLeft - DataAccessor.SessionTimeLeft;
            string diffString = Formatting.GetStringForTime(Math.Abs(diff));

            if(diff > 0)
            {
                diffString = "+"+diffString;
                ChangeColour(Color.green);
            }
            else
            {
                diffString = "-"+diffString;
                ChangeColour(Color.red);
            }
            TextString = diffString;
        }
        else
        {
            TextString = Formatting.GetStringForTime(timeLeft);
            ResetToDefaultColour();
        }
	}
}
