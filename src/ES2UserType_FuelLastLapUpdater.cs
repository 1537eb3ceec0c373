/// <summary>
/// Saves and loads a FuelLastLapUpdater's global-override flag, decimal precision and text
/// alignment. Write always stamps version 3. Read adds fields step by step according to the stored
/// number, so older, shorter records stay readable.
/// </summary>
public class ES2UserType_FuelLastLapUpdater : ES2Type
{
    public ES2UserType_FuelLastLapUpdater() : base(typeof(FuelLastLapUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        FuelLastLapUpdater my = (FuelLastLapUpdater)obj;

        writer.Write(3);
        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.PrecisionPlaces);
        writer.Write(my.textAlignment);

    }

    public override object Read(ES2Reader reader)
    {
        FuelLastLapUpdater c = ES2Type.GetOrCreate<FuelLastLapUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        FuelLastLapUpdater my = (FuelLastLapUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        // Each version appends one field in write order: 2 brings PrecisionPlaces and 3 brings
        // textAlignment. For example, a version 2 record yields two values after its number and
        // leaves textAlignment untouched.
        if (file_version_number >= 2)
        {
            my.PrecisionPlaces = reader.Read<int>();
        }

        if (file_version_number >= 3)
        {
            my.textAlignment = reader.Read<UpdateTextData.Alignment>();
        }
    }
}
