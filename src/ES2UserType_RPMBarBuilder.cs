/*
 * Saves and loads an RPMBarBuilder's element count, its shaping curves and its mesh-edit flag,
 * plus the BoxCollider on its ParentWidget. Write emits version 1, then the fields, then the
 * collider. Read takes them in the same order and feeds the collider data into the existing
 * component.
 */
using UnityEngine;

public class ES2UserType_RPMBarBuilder : ES2Type
{
    public ES2UserType_RPMBarBuilder() : base(typeof(RPMBarBuilder)) { }

    public override void Write(object obj, ES2Writer writer)
    {
        RPMBarBuilder my = (RPMBarBuilder)obj;

        writer.Write(1);

        writer.Write(my.NumberElements);
        writer.Write(my.RotationCurve);
        writer.Write(my.YScaleCurve);
        writer.Write(my.XScaleCurve);
        writer.Write(my.StepCurve);
        writer.Write(my.bEditMesh);
        writer.Write(my.SegmentFanCurve);
        writer.Write(my.SegmentRaisedEdgeCurve);

        // The collider belongs to ParentWidget rather than to the builder, so ParentWidget must be
        // set when saving. It is written last, after all the builder's own fields.
        writer.Write(my.ParentWidget.GetComponent<BoxCollider>());
    }

    public override object Read(ES2Reader reader)
    {
        RPMBarBuilder c = ES2Type.GetOrCreate<RPMBarBuilder>();
        Read(reader, c);
        return c;
    }

    public override void Read(ES2Reader reader, object c)
    {
        RPMBarBuilder my = (RPMBarBuilder)c;

        int file_version_number = reader.Read<int>();

        my.NumberElements = reader.Read<int>();
        my.RotationCurve = reader.Read<AnimationCurve>();
        my.YScaleCurve = reader.Read<AnimationCurve>();
        my.XScaleCurve = reader.Read<AnimationCurve>();
        my.StepCurve = reader.Read<AnimationCurve>();
        my.bEditMesh = reader.Read<bool>();
        my.SegmentFanCurve = reader.Read<AnimationCurve>();
        my.SegmentRaisedEdgeCurve = reader.Read<AnimationCurve>();

        // The overload that takes a target hands the parent's existing BoxCollider to the reader.
        // The collider's data is therefore loaded into that component rather than assigned to a
        // field.
        reader.Read<BoxCollider>(my.ParentWidget.GetComponent<BoxCollider>());
    }
}
