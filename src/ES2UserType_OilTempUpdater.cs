/// <summary>
/// Persists an OilTempUpdater through UpdateTextDataSaver in both directions, so its stored layout
/// is defined entirely by that helper.
/// </summary>
public class ES2UserType_OilTempUpdater : ES2Type
{
    public ES2UserType_OilTempUpdater() : base(typeof(OilTempUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        UpdateTextDataSaver.Write(obj, writer);
    }

    public override object Read(ES2Reader reader)
    {
        OilTempUpdater c = ES2Type.GetOrCreate<OilTempUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        UpdateTextDataSaver.Read(reader, c);
    }
}
