/*
 * Saves and loads a GearUpdater's neutral display string, global-override flag and shift alarm
 * settings under a single version 1 layout. Read takes the same four values in the same order that
 * Write emits them.
 */
using UnityEngine;

public class ES2UserType_GearUpdater : ES2Type
{
    public ES2UserType_GearUpdater() : base(typeof(GearUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        GearUpdater my = (GearUpdater)obj;

        writer.Write(1);
        writer.Write(my.NeutralString);
        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.bShiftAlarm);
        writer.Write(my.ShiftAlarmColour);
    }

    public override object Read(ES2Reader reader)
    {
        GearUpdater c = ES2Type.GetOrCreate<GearUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        GearUpdater my = (GearUpdater)c;

        // Only version 1 is written, so the number is read just to move past it, and all four
        // fields follow without checks.
        int file_version_number = reader.Read<int>();

        my.NeutralString = reader.Read<string>();
        my.IgnoreGlobalValues = reader.Read<bool>();
        my.bShiftAlarm = reader.Read<bool>();
        my.ShiftAlarmColour = reader.Read<Color>();
    }
}
