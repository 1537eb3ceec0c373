/*
 * Fills one standings row from StandingsDataHelper.StandingsData[dataIndex] whenever the scroller
 * refreshes the cell. Times of zero or less show as blank. While a driver's sector is 0, the
 * sector columns show the last lap's times. Otherwise they show the current S1 and S2 and leave S3
 * blank. Each sector is coloured by comparing it with the session best and the driver's own best.
 * The row matching the player's position gets the player colours.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

public class StandingsCellView : EnhancedScrollerCellView 
{
    public Image BGImage;
    public Text positionText;
    public Text nameText;
	public Text lapText;
	public Text bestText;
	public Text gapText;

	public Text s1Text;
	public Text s2Text;
	public Text s3Text;

	public Text lastLapText;

	public Color PlayerColour = Color.green;
	public Color OtherColour = Color.white;
	public Color FastestColour = Color.cyan;

	public Color PlayerBGColour = Color.black;
	public Color OtherBGColour = Color.black;

	/// <summary>
	/// Seconds have at least two whole digits and three decimals: 5.2 shows as "05.200" and 125.5
	/// as "125.500".
	/// </summary>
	string lapFormat = "00.000";

	public void SetData()
	{
		RefreshCellView();
	}

	public override void RefreshCellView()
	{
		DriverData Driver = StandingsDataHelper.StandingsData[this.dataIndex];
		positionText.text = Driver.Position.ToString();
		nameText.text = Driver.Name;
		lapText.text = Driver.Laps.ToString();
		bestText.text = Driver.BestLap > 0f ? Driver.BestLap.ToString(lapFormat) : string.Empty;

		gapText.text = StandingsDataHelper.GetGapForSession(dataIndex);

		if (Driver.Sector == 0)
		{
			//assume last sector data is valid as in previous lap
			s1Text.text = Driver.LastS1 > 0f ? Driver.LastS1.ToString(lapFormat) : string.Empty;
			s2Text.text = Driver.LastS2 > 0f ? Driver.LastS2.ToString(lapFormat) : string.Empty;
			s3Text.text = Driver.LastS3 > 0f ? Driver.LastS3.ToString(lapFormat) : string.Empty;
		}
		else
		{
			s1Text.text = Driver.CurrS1 > 0f ? Driver.CurrS1.ToString(lapFormat) : string.Empty;
			s2Text.text = Driver.CurrS2 > 0f ? Driver.CurrS2.ToString(lapFormat) : string.Empty;
			s3Text.text = string.Empty;
		}


		//calc colours per sector
		if (Driver.CurrS1 == StandingsDataHelper.sessionData.BestS1)
		{
			//fastest
			s1Text.color = FastestColour;
		}
		else if (Driver.CurrS1 < Driver.BestS1)
		{
			//personal best
			s1Text.color = Color.green;
		}
		else
		{
			s1Text.color = Color.white;
		}


		if (Driver.CurrS2 == StandingsDataHelper.sessionData.BestS2)
		{
			s2Text.color = FastestColour;
		}
		else if (Driver.CurrS2 < Driver.BestS2)
		{
			s2Text.color = Color.green;
		}
		else
		{
			s2Text.color = Color.white;
		}

		// S3 is coloured from the last lap's S3, while S1 and S2 are coloured from the current
		// lap.
		if (Driver.LastS3 == StandingsDataHelper.sessionData.BestS3)
		{
			s3Text.color = FastestColour;
		}
		else if (Driver.LastS3 < Driver.BestS3)
		{
			s3Text.color = Color.green;
		}
		else
		{
			s3Text.color = Color.white;
		}

		lastLapText.text = Driver.LastLap > 0f ? Driver.LastLap.ToString(lapFormat) : string.Empty;

		// The player's row is identified only by position, so it is whichever row shares
		// DataAccessor.Position.
		if (Driver.Position == DataAccessor.Position)
		{
			nameText.color = PlayerColour;
			BGImage.color = PlayerBGColour;
		}
		else
		{
			nameText.color = OtherColour;
			BGImage.color = OtherBGColour;
		}
	}
}
