/*
 * Saves and loads an RPMBarSolidUpdater's bar height, shift colour, override and custom colour,
 * plus its gradient and non-linear settings. Write emits version 2, and Read reads the gradient
 * group only when the stored version is 2 or higher.
 */
using UnityEngine;

public class ES2UserType_RPMBarSolidUpdater : ES2Type
{
    public ES2UserType_RPMBarSolidUpdater() : base(typeof(RPMBarSolidUpdater)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        RPMBarSolidUpdater my = (RPMBarSolidUpdater)obj;
        writer.Write(2);
        writer.Write(my.BarHeight); // v1 data
        writer.Write(my.bUseShiftColour);
        writer.Write(my.ShiftColour);
        writer.Write(my.bIgnoreGlobal);
        writer.Write(my.CustomColour);
        writer.Write(my.bUseGradient); // v2 data
        writer.Write(my.SelectedGradient);
        writer.Write(my.bNonLinear);
    }

    public override object Read(ES2Reader reader)
    {
        RPMBarSolidUpdater c = ES2Type.GetOrCreate<RPMBarSolidUpdater>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        RPMBarSolidUpdater my = (RPMBarSolidUpdater)c;

        int file_version_number = reader.Read<int>();
        my.BarHeight = reader.Read<float>();
        my.bUseShiftColour = reader.Read<bool>();
        my.ShiftColour = reader.Read<Color>();
        my.bIgnoreGlobal = reader.Read<bool>();
        my.CustomColour = reader.Read<Color>();

        // A version 1 record ends after CustomColour, so bUseGradient, SelectedGradient and
        // bNonLinear keep their current values.
        if (file_version_number >= 2)
        {
            my.bUseGradient = reader.Read<bool>();
            my.SelectedGradient = reader.Read<int>();
            my.bNonLinear = reader.Read<bool>();
        }

    }
}
