/*
 * Adds the P2PUpdater component to the element's persistence, stored under the element's tag with
 * "_updater" appended.
 */
using UnityEngine;

public class P2PUpdaterPersistence : ElementPersistence
{
    public override void Save(string Id)
    {
        base.Save(Id);
        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(this.gameObject.GetComponent<P2PUpdater>(), Id + this.gameObject.name + "_updater");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        string tag = Id + this.gameObject.name + "_updater";
        // A missing tag is logged and skipped, so the component keeps its current values.
        if (reader.TagExists(tag))
        {
            reader.Read(Id + this.gameObject.name + "_updater", this.gameObject.GetComponent<P2PUpdater>());
        }
        else
        {
            Main.Log("Tag not found:" + tag, true);
        }
    }
}
