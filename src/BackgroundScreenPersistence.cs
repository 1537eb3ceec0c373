/// <summary>
/// Adds the object's BackgroundUpdater to the base element save and load, keyed by Id, the object
/// name and "_updater"; Load fills the existing component in place.
/// </summary>
public class BackgroundScreenPersistence : ElementPersistence
{
	public override void Save(string Id)
	{
		base.Save(Id);

		ES2Writer writer = WidgetPersistence.writer;

		writer.Write<BackgroundUpdater>(this.gameObject.GetComponent<BackgroundUpdater>(), Id + this.gameObject.name + "_updater");
	}

	public override void Load(string Id)
	{
		base.Load(Id);

		ES2Reader reader = WidgetPersistence.reader;

		reader.Read<BackgroundUpdater>(Id + this.gameObject.name + "_updater", this.gameObject.transform.GetComponent<BackgroundUpdater>());
	}
}
