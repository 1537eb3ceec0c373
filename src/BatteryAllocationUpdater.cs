/// <summary>
/// Bar sized by battery allocation. In edit mode it is shown full.
/// </summary>
public class BatteryAllocationUpdater : SolidBarBase 
{
	void Start () 
	{
		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (EditMenuController.bIsEditMode)
		{
			this.SetBarSize(1.0f);
			return;
		}
		
		float batteryAllocation = DataAccessor.BatteryAllocation;
		SetBarSize(batteryAllocation);
	}
}
