/*
 * Saves and loads an RPMGauge's dial geometry, maximum and minimum RPM settings, visibility flags,
 * colours, font, redline and divide-by-hundred flag. Write always emits version 4 with every
 * field. Read rebuilds the value in four version tiers and fills in a default for one field when
 * reading older records.
 */
using UnityEngine;

public class ES2UserType_RPMGauge : ES2Type
{
    public ES2UserType_RPMGauge() : base(typeof(RPMGauge)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        RPMGauge my = (RPMGauge)obj;

        // The write order, from StartAngle through bDivByHundred, must match the order of the
        // tiers in Read exactly. Any field added later belongs at the end, together with a new
        // version check.
        writer.Write(4);
        writer.Write(my.StartAngle);
        writer.Write(my.RangeAngle);
        writer.Write(my.bDynamicMaxRPM);
        writer.Write(my.FixedMaxRPM);
        writer.Write(my.bShowFace);
        writer.Write(my.bShowLabel);
        writer.Write(my.bShowBezel);
        writer.Write(my.bShowTelltale);
        writer.Write(my.FaceColour);
        writer.Write(my.TextColour);
        writer.Write(my.NeedlePointerColour);
        writer.Write(my.NeedleBaseColour);
        writer.Write(my.NeedleCapColour);
        writer.Write(my.bShowRedline);
        writer.Write(my.TickColour);
        writer.Write(my.bShowText);
        writer.Write(my.bShowTicks);
        writer.Write(my.MinimumRPM);
        writer.Write(my.bIgnoreGlobal);
        writer.Write(my.Font);
        writer.Write(my.RedlinePercent);
        writer.Write(my.bDivByHundred);
    }

    public override object Read(ES2Reader reader)
    {
        RPMGauge c = ES2Type.GetOrCreate<RPMGauge>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {

        RPMGauge my = (RPMGauge)c;
        int file_version_number = reader.Read<int>();

        my.StartAngle = reader.Read<float>();
        my.RangeAngle = reader.Read<float>();
        my.bDynamicMaxRPM = reader.Read<bool>();
        my.FixedMaxRPM = reader.Read<int>();
        my.bShowFace = reader.Read<bool>();
        my.bShowLabel = reader.Read<bool>();
        my.bShowBezel = reader.Read<bool>();
        my.bShowTelltale = reader.Read<bool>();
        my.FaceColour = reader.Read<Color>();
        my.TextColour = reader.Read<Color>();
        my.NeedlePointerColour = reader.Read<Color>();
        my.NeedleBaseColour = reader.Read<Color>();
        my.NeedleCapColour = reader.Read<Color>();
        my.bShowRedline = reader.Read<bool>();
        my.TickColour = reader.Read<Color>();
        
        // Version 2 added bShowText and bShowTicks. A version 1 record ends after TickColour,
        // which is the fifteenth field.
        if (file_version_number >= 2)
        {
            my.bShowText = reader.Read<bool>();
            my.bShowTicks = reader.Read<bool>();

        }

        // Version 3 added four fields at once: MinimumRPM, bIgnoreGlobal, Font and RedlinePercent.
        if (file_version_number >= 3)
        {
            my.MinimumRPM = reader.Read<int>();
            my.bIgnoreGlobal = reader.Read<bool>();
            my.Font = reader.Read<int>();
            my.RedlinePercent = reader.Read<float>();
        }
        else
        {
            // Older records carry no bIgnoreGlobal, so it is forced to true instead of keeping the
            // instance's value. MinimumRPM, Font and RedlinePercent are left as they were. For
            // example, a version 2 record reads 17 fields and then sets this flag.
            my.bIgnoreGlobal = true;
        }

        // Only version 4 records hold bDivByHundred, and in older ones the field keeps its current
        // value.
        if(file_version_number >= 4)
        {
            my.bDivByHundred = reader.Read<bool>();
        }

    }
}
