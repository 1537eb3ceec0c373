/// <summary>
/// Adds the object's BatteryBarUpdater bar settings to the base element save and load, under Id
/// plus the object name plus "_updater".
/// </summary>
public class BatteryBarUpdaterPersist : ElementPersistence
{
	public override void Save(string Id)
	{
		base.Save(Id);

		ES2Writer writer = WidgetPersistence.writer;

		writer.Write<BatteryBarUpdater>(this.gameObject.GetComponent<BatteryBarUpdater>(), Id + this.gameObject.name + "_updater");
	}

	public override void Load(string Id)
	{
		base.Load(Id);

		ES2Reader reader = WidgetPersistence.reader;

		reader.Read<BatteryBarUpdater>(Id + this.gameObject.name + "_updater", this.gameObject.transform.GetComponent<BatteryBarUpdater>());
	}
}
