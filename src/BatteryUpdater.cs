/// <summary>
/// Shows the charge as a whole percentage, and "100" in edit mode.
/// </summary>
public class BatteryUpdater : UpdateTextData 
{
	// Update is called once per frame
	void Update () 
	{
		if (EditMenuController.bIsEditMode)
		{
			this.TextString = "100";
			return;
		}

		float batteryCharge = DataAccessor.BatteryCharge * 100;
		this.TextString = batteryCharge.ToString("##0");
	}
}
