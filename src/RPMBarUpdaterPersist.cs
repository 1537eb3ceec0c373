/// <summary>
/// Extends element persistence by also writing and reading the sibling RPMBarUpdater through the
/// shared ES2 writer and reader. It runs after the base save or load, under Id + object name +
/// "_updater".
/// </summary>
public class RPMBarUpdaterPersist : ElementPersistence
{
    public override void Save(string Id)
    {
        base.Save( Id);
        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(base.gameObject.GetComponent<RPMBarUpdater>(), Id + base.gameObject.name + "_updater");
    }

    public override void Load(string Id)
    {
        base.Load( Id);
        ES2Reader reader = WidgetPersistence.reader;
        reader.Read(Id + base.gameObject.name + "_updater", base.gameObject.GetComponent<RPMBarUpdater>());
    }
}
