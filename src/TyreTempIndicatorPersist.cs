using UnityEngine;

/// <summary>
/// Saves and loads the TyreTempIndicator fields with Easy Save 2, after the base element data.
/// </summary>
public class TyreTempIndicatorPersist : ElementPersistence
{
    public override void Save(string Id)
    {
        // save base object
        base.Save(Id);

        // save TyreTempIndicator
        ES2Writer writer = WidgetPersistence.writer;
        
        // write data
        writer.Write(gameObject.GetComponent<TyreTempIndicator>(), Id + gameObject.name + "_updater");
    }


    public override void Load(string Id)
    {
        // load base object
        base.Load(Id);

        // load TyreTempIndicator
        ES2Reader reader = WidgetPersistence.reader;

        // read data
        reader.Read(Id + gameObject.name + "_updater", gameObject.GetComponent<TyreTempIndicator>());
    }
}
