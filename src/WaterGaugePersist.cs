/*
 * Saves and loads the water gauge's settings after the base element data, under a key made of Id,
 * the object's name and "_WaterGauge".
 */
using UnityEngine;

public class WaterGaugePersist : ElementPersistence 
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(gameObject.GetComponent<WaterGauge>(), (Id + gameObject.name) + "_WaterGauge");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read((Id + gameObject.name) + "_WaterGauge", gameObject.GetComponent<WaterGauge>());
    }
}
