/// <summary>
/// Persists a SessionTimeUpdater through UpdateTextDataSaver in both directions, so the record's
/// fields, order and versioning are those of that helper.
/// </summary>
public class ES2UserType_SessionTimeUpdater : ES2Type
{
    public ES2UserType_SessionTimeUpdater() : base(typeof(SessionTimeUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        UpdateTextDataSaver.Write(obj, writer);
    }

    public override object Read(ES2Reader reader)
    {
        SessionTimeUpdater c = ES2Type.GetOrCreate<SessionTimeUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        UpdateTextDataSaver.Read(reader, c);
    }
}
