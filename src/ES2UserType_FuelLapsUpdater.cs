/// <summary>
/// Saves and loads a FuelLapsUpdater's global-override flag, text alignment and delta-to-finish
/// flag under a versioned layout. Write always emits version 3 followed by all three fields. Read
/// gates the later fields on the stored number, so records written under older layouts still load.
/// </summary>
public class ES2UserType_FuelLapsUpdater : ES2Type
{
    public ES2UserType_FuelLapsUpdater() : base(typeof(FuelLapsUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        FuelLapsUpdater c = (FuelLapsUpdater)obj;

        writer.Write(3);

        writer.Write(c.IgnoreGlobalValues);
        writer.Write(c.textAlignment);
        writer.Write(c.bDeltaToFinish);
    }

    public override object Read(ES2Reader reader)
    {
        FuelLapsUpdater c = ES2Type.GetOrCreate<FuelLapsUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        FuelLapsUpdater my = (FuelLapsUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        // A version 1 record holds only IgnoreGlobalValues. In that case textAlignment and
        // bDeltaToFinish keep whatever values the instance already had.
        if (file_version_number >= 2)
        {
            my.textAlignment = reader.Read<UpdateTextData.Alignment>();
        }

        if (file_version_number >= 3)
        {
            my.bDeltaToFinish = reader.Read<bool>();
        }

    }
}
