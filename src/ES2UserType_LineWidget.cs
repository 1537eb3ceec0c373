/*
 * Saves and loads a LineWidget's rounding flag, radius, override flag, colour and list of points
 * under a single version 1 layout. Read consumes the values in exactly the order Write emits them,
 * with the point list last.
 */
using UnityEngine;

public class ES2UserType_LineWidget : ES2Type
{
    public ES2UserType_LineWidget() : base(typeof(LineWidget)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        LineWidget my = (LineWidget)obj;

        writer.Write(1);

        writer.Write(my.bRound);
        writer.Write(my.LineRadius);
        writer.Write(my.bIgnoreGlobal);
        writer.Write(my.LineColour);
        writer.Write(my.LinePositions);
    }

    public override object Read(ES2Reader reader)
    {
        LineWidget c = ES2Type.GetOrCreate<LineWidget>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        LineWidget my = (LineWidget)c;

        int file_version_number = reader.Read<int>();

        my.bRound = reader.Read<bool>();
        my.LineRadius = reader.Read<float>();
        my.bIgnoreGlobal = reader.Read<bool>();
        my.LineColour = reader.Read<Color>();
        // The list read from the stream is assigned to LinePositions, so the field then refers to
        // that list rather than to its earlier one.
        my.LinePositions = reader.ReadList<Vector2>();

    }
}
