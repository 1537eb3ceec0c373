using UnityEngine;

/// <summary>
/// Saves and loads TyreWearUpdater settings under the widget Id plus the object name.
/// </summary>
public class TyreWearPersist : ElementPersistence
{
    public override void Save(string Id)
    {
        // save base object
        base.Save(Id);

        // save TyreWearUpdater
        ES2Writer writer = WidgetPersistence.writer;
        
        // write data
        writer.Write(gameObject.GetComponent<TyreWearUpdater>(), Id + gameObject.name + "_updater");
    }


    public override void Load(string Id)
    {
        // load base object
        base.Load(Id);

        // load TyreWearUpdater
        ES2Reader reader = WidgetPersistence.reader;

        // read data
        reader.Read(Id + gameObject.name + "_updater", gameObject.GetComponent<TyreWearUpdater>());
    }
}
