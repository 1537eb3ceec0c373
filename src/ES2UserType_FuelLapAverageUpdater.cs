/// <summary>
/// Persists a FuelLapAverageUpdater by handing both directions to UpdateTextDataSaver, so the
/// record's layout and version handling live entirely in that shared helper.
/// </summary>
public class ES2UserType_FuelLapAverageUpdater : ES2Type
{
    public ES2UserType_FuelLapAverageUpdater() : base(typeof(FuelLapAverageUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        UpdateTextDataSaver.Write(obj, writer);
    }

    public override object Read(ES2Reader reader)
    {
        // GetOrCreate supplies the instance, and the two-argument Read then fills it through the
        // same helper.
        FuelLapAverageUpdater c = ES2Type.GetOrCreate<FuelLapAverageUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        UpdateTextDataSaver.Read(reader, c);
    }
}
