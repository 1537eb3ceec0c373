/// <summary>
/// Shows battery allocation as a whole percentage, e.g. 0.456 as 46; edit mode shows 100.
/// </summary>
public class BatteryAllocNumUpdater : UpdateTextData 
{
	void Update () 
	{
		if (EditMenuController.bIsEditMode)
		{
			this.TextString = "100";
			return;
		}

		float batteryAlloc = DataAccessor.BatteryAllocation * 100;
		this.TextString = batteryAlloc.ToString("##0");
	}
}
