/// <summary>
/// Saves and loads the object's BoxWidget with the base element data, under Id plus object name
/// plus "_BoxWidget", filling the existing component.
/// </summary>
public class BoxPersist : ElementPersistence
{
	public override void Save(string Id)
	{
		base.Save(Id);
		
		ES2Writer writer = WidgetPersistence.writer;

		writer.Write(this.gameObject.GetComponent<BoxWidget>(), Id + this.gameObject.name + "_BoxWidget");
	}

	public override void Load(string Id)
	{
		base.Load(Id);
		
		ES2Reader reader = WidgetPersistence.reader;

		reader.Read(Id + this.gameObject.name + "_BoxWidget", this.gameObject.transform.GetComponent<BoxWidget>());
	}
}
