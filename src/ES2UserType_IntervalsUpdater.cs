/// <summary>
/// Saves and loads an IntervalsUpdater's colouring, override, place-count, player-display and
/// precision settings. Write emits version 2, and Read reads PrecisionPlaces only for records of
/// that version or later.
/// </summary>
public class ES2UserType_IntervalsUpdater : ES2Type
{
    public ES2UserType_IntervalsUpdater() : base(typeof(IntervalsUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        IntervalsUpdater my = (IntervalsUpdater)obj;
        writer.Write(2);
        writer.Write(my.bColourAheadBehind);
        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.ShowNumPlaces);
        writer.Write(my.bShowPlayer);
        writer.Write(my.PrecisionPlaces);
    }

    public override object Read(ES2Reader reader)
    {
        IntervalsUpdater c = ES2Type.GetOrCreate<IntervalsUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        IntervalsUpdater my = (IntervalsUpdater)c;
        int file_version_number = reader.Read<int>();

        my.bColourAheadBehind = reader.Read<bool>();
        my.IgnoreGlobalValues = reader.Read<bool>();
        my.ShowNumPlaces = reader.Read<int>();
        my.bShowPlayer = reader.Read<bool>();

        // A version 1 record ends after bShowPlayer, so PrecisionPlaces keeps the value the
        // instance already had.
        if (file_version_number >= 2)
        {
            my.PrecisionPlaces = reader.Read<int>();
        }
    }
}
