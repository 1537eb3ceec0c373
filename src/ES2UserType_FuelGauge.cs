/*
 * Saves and loads a FuelGauge's dial angles, visibility flags, font index and colours through the
 * save library's ES2Type hooks. Write emits a version number and then each field in a fixed order,
 * and Read consumes the same sequence in the same order, so the two lists must stay aligned value
 * for value. Read(reader) obtains an instance from GetOrCreate and fills it through Read(reader,
 * c).
 */
using UnityEngine;

public class ES2UserType_FuelGauge : ES2Type
{
    public ES2UserType_FuelGauge() : base(typeof(FuelGauge)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        FuelGauge my = (FuelGauge)obj;

        // Version 1 leads the record, and Read takes it first so that the field reads after it
        // start at the right position. A new field would go at the end, with a higher number here
        // and a matching version check in Read.
        writer.Write(1);

        writer.Write(my.StartAngle);
        writer.Write(my.RangeAngle);
        writer.Write(my.bShowFace);
        writer.Write(my.bShowLabel);
        writer.Write(my.bShowBezel);
        writer.Write(my.bShowTicks);
        writer.Write(my.bShowText);
        writer.Write(my.bNeedleIsImage);
        writer.Write(my.bIgnoreGlobal);
        writer.Write(my.Font);
        writer.Write(my.FaceColour);
        writer.Write(my.TextColour);
        writer.Write(my.TickColour);
        writer.Write(my.NeedlePointerColour);
        writer.Write(my.NeedleBaseColour);
        writer.Write(my.NeedleCapColour);
    }

    public override object Read(ES2Reader reader)
    {
        FuelGauge c = ES2Type.GetOrCreate<FuelGauge>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        FuelGauge my = (FuelGauge)c;

        // Every field below is read without a version check, because version 1 is the only layout
        // this Write produces.
        int file_version_number = reader.Read<int>();

        my.StartAngle = reader.Read<float>();
        my.RangeAngle = reader.Read<float>();
        my.bShowFace = reader.Read<bool>();
        my.bShowLabel = reader.Read<bool>();
        my.bShowBezel = reader.Read<bool>();
        my.bShowTicks = reader.Read<bool>();
        my.bShowText = reader.Read<bool>();
        my.bNeedleIsImage = reader.Read<bool>();
        my.bIgnoreGlobal = reader.Read<bool>();
        my.Font = reader.Read<int>();
        my.FaceColour = reader.Read<Color>();
        my.TextColour = reader.Read<Color>();
        my.TickColour = reader.Read<Color>();
        my.NeedlePointerColour = reader.Read<Color>();
        my.NeedleBaseColour = reader.Read<Color>();
        my.NeedleCapColour = reader.Read<Color>();
    }
}
