/// <summary>
/// Saves and loads a PositionUpdater's override flag, show-total flag and text alignment. Write
/// always emits version 3. Read checks the stored number before each later field so that older
/// records load.
/// </summary>
public class ES2UserType_PositionUpdater : ES2Type
{
    public ES2UserType_PositionUpdater() : base(typeof(PositionUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        PositionUpdater my = (PositionUpdater)obj;

        writer.Write(3);

        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.bShowTotal);
        writer.Write(my.textAlignment);
    }

    public override object Read(ES2Reader reader)
    {
        PositionUpdater c = ES2Type.GetOrCreate<PositionUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        PositionUpdater my = (PositionUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        // A version 1 record holds only IgnoreGlobalValues, and version 2 adds bShowTotal. Fields
        // that a record lacks keep the instance's existing values.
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
