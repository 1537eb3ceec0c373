/*
 * Saves and loads the sibling DRSUpdater through the shared ES2 writer and reader, after the base
 * element data, under a tag of Id plus the object's name plus "_updater".
 */
using UnityEngine;

public class DRSUpdaterPersistence : ElementPersistence
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write<DRSUpdater>(base.gameObject.GetComponent<DRSUpdater>(), Id+base.gameObject.name+"_updater");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;

        string tag = Id+base.gameObject.name+"_updater";
        // A missing tag only logs, so the updater keeps its current settings.
        if(reader.TagExists(tag))
        {
            reader.Read<DRSUpdater>(Id+base.gameObject.name+"_updater", base.gameObject.GetComponent<DRSUpdater>());
        }
        else
        {
            Main.Log("Tag not found:"+tag);
        }
    }
}
