/// <summary>
/// Saves and loads a LapUpdater's override flag, show-total flag and text alignment. Write always
/// emits version 3 with all three fields. Read takes only the fields the stored version contained.
/// </summary>
public class ES2UserType_LapUpdater : ES2Type
{
    public ES2UserType_LapUpdater() : base(typeof(LapUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        LapUpdater my = (LapUpdater)obj;

        writer.Write(3);
        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.bShowTotal);
        writer.Write(my.textAlignment);
    }

    public override object Read(ES2Reader reader)
    {
        LapUpdater c = ES2Type.GetOrCreate<LapUpdater>();

        Read(reader, c);
        
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        LapUpdater my = (LapUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        // Version 1 stops after IgnoreGlobalValues, version 2 adds bShowTotal and version 3 adds
        // textAlignment. Any field that is missing keeps its current value.
        if (file_version_number >= 2)
        {
            my.bShowTotal = reader.Read<bool>();
        }

        if (file_version_number >= 3)
        {
            my.textAlignment = reader.Read<UpdateTextData.Alignment>();
        }
    }
}
