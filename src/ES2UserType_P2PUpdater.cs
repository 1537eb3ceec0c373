/*
 * Saves and loads a P2PUpdater's number and indicator display flags and its two state colours
 * under a single version 1 layout. Read takes the four values in the order Write emits them.
 */
using UnityEngine;

public class ES2UserType_P2PUpdater : ES2Type
{
    public ES2UserType_P2PUpdater() : base(typeof(P2PUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        P2PUpdater my = (P2PUpdater)obj;

        writer.Write(1);

        writer.Write(my.bDisplayNumber);
        writer.Write(my.bDisplayIndicator);
        writer.Write(my.P2PAvailableColour);
        writer.Write(my.P2POpenColour);
    }

    public override object Read(ES2Reader reader)
    {
        P2PUpdater c = ES2Type.GetOrCreate<P2PUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        P2PUpdater my = (P2PUpdater)c;

        // Version 1 is the only layout written, so the number is consumed and every field is read
        // without a check.
        int file_version_number = reader.Read<int>();

        my.bDisplayNumber = reader.Read<bool>();
        my.bDisplayIndicator = reader.Read<bool>();
        my.P2PAvailableColour = reader.Read<Color>();
        my.P2POpenColour = reader.Read<Color>();

    }
}
