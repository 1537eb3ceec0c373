/*
 * Saves and loads the speed gauge's settings after the base element data, under a key made of Id,
 * the object's name and "_SpeedGauge".
 */
using UnityEngine;

public class SpeedGaugePersist : ElementPersistence 
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(gameObject.GetComponent<SpeedGauge>(), (Id + gameObject.name) + "_SpeedGauge");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read((Id + gameObject.name) + "_SpeedGauge", gameObject.GetComponent<SpeedGauge>());
    }
}
