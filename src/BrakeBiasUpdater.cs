/// <summary>
/// Shows brake bias as a percentage to one decimal, e.g. 0.563 as 56.3; edit mode shows 50.
/// </summary>
public class BrakeBiasUpdater : UpdateTextData
{
	void Update()
	{
		if (EditMenuController.bIsEditMode)
		{
			this.TextString = "50";
			return;
		}

		// Round to 1DP
		float brakeBias = DataAccessor.BrakeBias * 100;
		this.TextString = brakeBias.ToString("00.0");
	}
}
