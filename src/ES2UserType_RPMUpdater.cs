/// <summary>
/// Persists an RPMUpdater by passing both reading and writing to UpdateTextDataSaver, so its stored
/// layout is defined by that shared helper.
/// </summary>
public class ES2UserType_RPMUpdater : ES2Type
{
    public ES2UserType_RPMUpdater() : base(typeof(RPMUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        UpdateTextDataSaver.Write(obj, writer);
    }

    public override object Read(ES2Reader reader)
    {
        RPMUpdater c = ES2Type.GetOrCreate<RPMUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        UpdateTextDataSaver.Read(reader, c);
    }
}
