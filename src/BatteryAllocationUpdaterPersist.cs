/// <summary>
/// Adds the object's BatteryAllocationUpdater bar settings to the element's save and load, keyed by
/// Id, the object name and "_updater"; Save and Load build the same key.
/// </summary>
public class BatteryAllocationUpdaterPersist : ElementPersistence
{	
	public override void Save(string Id)
	{
		base.Save(Id);
		
		ES2Writer writer = WidgetPersistence.writer;

		writer.Write<BatteryAllocationUpdater>(this.gameObject.GetComponent<BatteryAllocationUpdater>(), Id + this.gameObject.name + "_updater");
	}
	
	public override void Load(string Id)
	{
		base.Load(Id);
		
		ES2Reader reader = WidgetPersistence.reader;
		
		reader.Read<BatteryAllocationUpdater>(Id + this.gameObject.name + "_updater", this.gameObject.transform.GetComponent<BatteryAllocationUpdater>());
	}
}
