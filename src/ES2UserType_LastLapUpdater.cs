/// <summary>
/// Persists a LastLapUpdater by passing both directions to UpdateTextDataSaver, so the record's
/// layout and versioning belong to that shared helper.
/// </summary>
public class ES2UserType_LastLapUpdater : ES2Type
{
    public ES2UserType_LastLapUpdater() : base(typeof(LastLapUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        UpdateTextDataSaver.Write(obj, writer);
    }

    public override object Read(ES2Reader reader)
    {
        LastLapUpdater c = ES2Type.GetOrCreate<LastLapUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        UpdateTextDataSaver.Read(reader, c);
    }
}
