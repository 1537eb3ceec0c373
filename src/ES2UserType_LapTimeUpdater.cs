/// <summary>
/// Saves and loads a LapTimeUpdater's override flag, precision, previous lap seconds and text
/// alignment. Write always emits version 3, and Read checks the stored number so that version 1 and
/// 2 records still parse.
/// </summary>
public class ES2UserType_LapTimeUpdater : ES2Type
{
    public ES2UserType_LapTimeUpdater() : base(typeof(LapTimeUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        LapTimeUpdater my = (LapTimeUpdater)obj;

        writer.Write(3); // VERSION NUMBER

        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.PrecisionPlaces);
        writer.Write(my.PreviousLapSeconds);
        writer.Write(my.textAlignment);
    }

    public override object Read(ES2Reader reader)
    {
        LapTimeUpdater c = ES2Type.GetOrCreate<LapTimeUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        LapTimeUpdater my = (LapTimeUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        // Version 2 added PrecisionPlaces and PreviousLapSeconds together, so both are read or
        // both are skipped. In a version 1 record, IgnoreGlobalValues is the only field after the
        // number.
        if (file_version_number >= 2)
        {
            my.PrecisionPlaces = reader.Read<int>();
            my.PreviousLapSeconds = reader.Read<float>();
        }

        if (file_version_number >= 3)
        {
            my.textAlignment = reader.Read<UpdateTextData.Alignment>();
        }
    }
}
