/// <summary>
/// Persists the element's GameObject through the base class, then also saves and loads its
/// SteeringUpdater under the same tag with "_updater" appended.
/// </summary>
public class SteeringInputPersist : ElementPersistence
{
    public override void Save(string Id)
    {        
        base.Save(Id);
        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(this.gameObject.GetComponent<SteeringUpdater>(),
            Id + this.gameObject.name + "_updater");
    }

    public override void Load(string Id)
    {
        base.Load(Id);
        ES2Reader reader = WidgetPersistence.reader;
        reader.Read(Id + this.gameObject.name + "_updater",
            this.gameObject.GetComponent<SteeringUpdater>());
    }
}
