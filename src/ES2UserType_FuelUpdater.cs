/*
 * Saves and loads a FuelUpdater's global-override flag, text alignment and fuel alarm settings
 * under version 3. Read takes the stored version first and reads only the fields that version
 * contained. Fields from newer layouts keep their current values on the instance.
 */
using UnityEngine;

public class ES2UserType_FuelUpdater : ES2Type
{
    public ES2UserType_FuelUpdater() : base(typeof(FuelUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        // The version precedes the fields exactly as Read expects, and writing it before the cast
        // leaves the stream the same.
        writer.Write(3);

        FuelUpdater my = (FuelUpdater)obj;
        
        writer.Write(my.IgnoreGlobalValues);
        writer.Write(my.textAlignment);
        writer.Write(my.bShowAlarm);
        writer.Write(my.AlarmColour);

    }

    public override object Read(ES2Reader reader)
    {
        FuelUpdater c = ES2Type.GetOrCreate<FuelUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        FuelUpdater my = (FuelUpdater)c;

        int file_version_number = reader.Read<int>();

        my.IgnoreGlobalValues = reader.Read<bool>();

        if (file_version_number >= 2)
        {
            my.textAlignment = reader.Read<UpdateTextData.Alignment>();    
        }

        // Version 3 added the alarm flag and its colour as a pair, so a record holds both of them
        // or neither.
        if (file_version_number >= 3)
        {
            my.bShowAlarm = reader.Read<bool>();
            my.AlarmColour = reader.Read<Color>();
        }
    }
}
