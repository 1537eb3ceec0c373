/*
 * Saves and loads the RPM gauge's settings after the base element data, under a key made of Id,
 * the object's name and "_RPMGauge".
 */
using UnityEngine;

public class RPMGaugePersist : ElementPersistence 
{
    public override void Save(string Id)
    {
        base.Save(Id);
        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(gameObject.GetComponent<RPMGauge>(), (Id + gameObject.name) + "_RPMGauge");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read((Id + gameObject.name) + "_RPMGauge", gameObject.GetComponent<RPMGauge>());
    }
}
