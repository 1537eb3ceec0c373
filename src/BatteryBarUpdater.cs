/// <summary>
/// Bar sized by battery charge. In edit mode it is shown full so it can be laid out.
/// </summary>
public class BatteryBarUpdater : SolidBarBase 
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

		float batteryCharge = DataAccessor.BatteryCharge;
		SetBarSize(batteryCharge);
	}
}
