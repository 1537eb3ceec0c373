/*
 * Saves and loads the boost gauge's settings after the base element data, under a key made of Id,
 * the object's name and "_BoostGauge".
 */
using UnityEngine;

public class BoostGaugePersist : ElementPersistence 
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(gameObject.GetComponent<BoostGauge>(), (Id + gameObject.name) + "_BoostGauge");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read((Id + gameObject.name) + "_BoostGauge", gameObject.GetComponent<BoostGauge>());
    }
}
