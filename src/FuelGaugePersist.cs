using UnityEngine;

/// <summary>
/// Persists FuelGauge under the Id plus object name and the "_FuelGauge" suffix.
/// </summary>
public class FuelGaugePersist : ElementPersistence 
{
    public override void Save(string Id)
    {
        base.Save(Id);

        ES2Writer writer = WidgetPersistence.writer;
        writer.Write(gameObject.GetComponent<FuelGauge>(), (Id + gameObject.name) + "_FuelGauge");
    }

    public override void Load(string Id)
    {
        base.Load(Id);

        ES2Reader reader = WidgetPersistence.reader;
        reader.Read((Id + gameObject.name) + "_FuelGauge", gameObject.GetComponent<FuelGauge>());
    }

}
