/*
 * Saves and loads the sibling FuelBarUpdater with the shared ES2 writer and reader under Id plus
 * object name plus "_updater", after the base element data.
 */
using UnityEngine;

public class FuelBarUpdaterPersist : ElementPersistence
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write<FuelBarUpdater>(base.gameObject.GetComponent<FuelBarUpdater>(), Id+base.gameObject.name+"_updater");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read<FuelBarUpdater>(Id+base.gameObject.name+"_updater", base.gameObject.GetComponent<FuelBarUpdater>());
    }
}
