/// <summary>
/// Persists the element's GameObject through the base class, then also saves and loads its
/// LineWidget component under the same tag with "_LineWidget" appended.
/// </summary>
public class LinePersist : ElementPersistence
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(this.gameObject.GetComponent<LineWidget>(), Id + this.gameObject.name + "_LineWidget");
    }

    public override void Load(string Id)
    {
        base.Load(Id);
        ES2Reader reader = WidgetPersistence.reader;
        reader.Read(Id + this.gameObject.name + "_LineWidget", this.gameObject.GetComponent<LineWidget>());
    }
}
