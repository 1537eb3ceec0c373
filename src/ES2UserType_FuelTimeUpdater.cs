/// <summary>
/// Saves and loads a FuelTimeUpdater's global-override flag, text alignment and delta-to-finish
/// flag. Write always emits version 3 and all three fields, while Read checks the stored version
/// before each later field. A record from an older layout therefore still parses and leaves the
/// fields it lacks unchanged.
/// </summary>
public class ES2UserType_FuelTimeUpdater : ES2Type
{
    public ES2UserType_FuelTimeUpdater() : base(typeof(FuelTimeUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        FuelTimeUpdater my = (FuelTimeUpdater)obj;

        writer.Write(3);
        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.textAlignment);
        writer.Write(my.bDeltaToFinish);
    }

    public override object Read(ES2Reader reader)
    {
        FuelTimeUpdater c = ES2Type.GetOrCreate<FuelTimeUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        FuelTimeUpdater my = (FuelTimeUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        // A version 1 record stops after IgnoreGlobalValues, and both checks below then skip their
        // reads.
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
