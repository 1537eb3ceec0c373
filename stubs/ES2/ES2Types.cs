// Stands in for the Easy Save 2 library's built-in ES2Type serializers that ES2Init registers.
using System;
using UnityEngine;

public sealed class ES2_bool : ES2Type { public ES2_bool() : base(typeof(bool)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((bool)d); } public override object Read(ES2Reader r) { return r.reader.ReadBoolean(); } }
public sealed class ES2_byte : ES2Type { public ES2_byte() : base(typeof(byte)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((byte)d); } public override object Read(ES2Reader r) { return r.reader.ReadByte(); } }
public sealed class ES2_sbyte : ES2Type { public ES2_sbyte() : base(typeof(sbyte)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((sbyte)d); } public override object Read(ES2Reader r) { return r.reader.ReadSByte(); } }
public sealed class ES2_char : ES2Type { public ES2_char() : base(typeof(char)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((char)d); } public override object Read(ES2Reader r) { return r.reader.ReadChar(); } }
public sealed class ES2_decimal : ES2Type { public ES2_decimal() : base(typeof(decimal)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((decimal)d); } public override object Read(ES2Reader r) { return r.reader.ReadDecimal(); } }
public sealed class ES2_double : ES2Type { public ES2_double() : base(typeof(double)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((double)d); } public override object Read(ES2Reader r) { return r.reader.ReadDouble(); } }
public sealed class ES2_float : ES2Type { public ES2_float() : base(typeof(float)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((float)d); } public override object Read(ES2Reader r) { return r.reader.ReadSingle(); } }
public sealed class ES2_int : ES2Type { public ES2_int() : base(typeof(int)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((int)d); } public override object Read(ES2Reader r) { return r.reader.ReadInt32(); } }
public sealed class ES2_uint : ES2Type { public ES2_uint() : base(typeof(uint)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((uint)d); } public override object Read(ES2Reader r) { return r.reader.ReadUInt32(); } }
public sealed class ES2_long : ES2Type { public ES2_long() : base(typeof(long)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((long)d); } public override object Read(ES2Reader r) { return r.reader.ReadInt64(); } }
public sealed class ES2_ulong : ES2Type { public ES2_ulong() : base(typeof(ulong)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((ulong)d); } public override object Read(ES2Reader r) { return r.reader.ReadUInt64(); } }
public sealed class ES2_short : ES2Type { public ES2_short() : base(typeof(short)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((short)d); } public override object Read(ES2Reader r) { return r.reader.ReadInt16(); } }
public sealed class ES2_ushort : ES2Type { public ES2_ushort() : base(typeof(ushort)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((ushort)d); } public override object Read(ES2Reader r) { return r.reader.ReadUInt16(); } }
// A null string (an unset field) is saved as empty.
public sealed class ES2_string : ES2Type { public ES2_string() : base(typeof(string)) { } public override void Write(object d, ES2Writer w) { w.writer.Write((string)d ?? ""); } public override object Read(ES2Reader r) { return r.reader.ReadString(); } }
public sealed class ES2_DateTime : ES2Type { public ES2_DateTime() : base(typeof(DateTime)) { } public override void Write(object d, ES2Writer w) { w.writer.Write(((DateTime)d).ToBinary()); } public override object Read(ES2Reader r) { return DateTime.FromBinary(r.reader.ReadInt64()); } }
// Enums are saved as their int value; the reader turns it back into the enum type asked for.
public sealed class ES2_Enum : ES2Type { public ES2_Enum() : base(typeof(Enum)) { } public override void Write(object d, ES2Writer w) { w.writer.Write(Convert.ToInt32(d)); } public override object Read(ES2Reader r) { return r.reader.ReadInt32(); } }
// Values are saved through their runtime type's entry, so the object entry never serializes anything itself.
public sealed class ES2_object : ES2Type { public ES2_object() : base(typeof(object)) { } public override void Write(object d, ES2Writer w) { throw new NotSupportedException("ES2: no ES2Type for " + d); } public override object Read(ES2Reader r) { throw new NotSupportedException("ES2: cannot read a plain object"); } }

public sealed class ES2_Vector2 : ES2Type
{
    public ES2_Vector2() : base(typeof(Vector2)) { }
    public override void Write(object d, ES2Writer w) { Vector2 v = (Vector2)d; w.writer.Write(v.x); w.writer.Write(v.y); }
    public override object Read(ES2Reader r) { return new Vector2(r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Vector3 : ES2Type
{
    public ES2_Vector3() : base(typeof(Vector3)) { }
    public override void Write(object d, ES2Writer w) { Vector3 v = (Vector3)d; w.writer.Write(v.x); w.writer.Write(v.y); w.writer.Write(v.z); }
    public override object Read(ES2Reader r) { return new Vector3(r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Vector4 : ES2Type
{
    public ES2_Vector4() : base(typeof(Vector4)) { }
    public override void Write(object d, ES2Writer w) { Vector4 v = (Vector4)d; w.writer.Write(v.x); w.writer.Write(v.y); w.writer.Write(v.z); w.writer.Write(v.w); }
    public override object Read(ES2Reader r) { return new Vector4(r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Quaternion : ES2Type
{
    public ES2_Quaternion() : base(typeof(Quaternion)) { }
    public override void Write(object d, ES2Writer w) { Quaternion q = (Quaternion)d; w.writer.Write(q.x); w.writer.Write(q.y); w.writer.Write(q.z); w.writer.Write(q.w); }
    public override object Read(ES2Reader r) { return new Quaternion(r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Color : ES2Type
{
    public ES2_Color() : base(typeof(Color)) { }
    public override void Write(object d, ES2Writer w) { Color c = (Color)d; w.writer.Write(c.r); w.writer.Write(c.g); w.writer.Write(c.b); w.writer.Write(c.a); }
    public override object Read(ES2Reader r) { return new Color(r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Color32 : ES2Type
{
    public ES2_Color32() : base(typeof(Color32)) { }
    public override void Write(object d, ES2Writer w) { Color32 c = (Color32)d; w.writer.Write(c.r); w.writer.Write(c.g); w.writer.Write(c.b); w.writer.Write(c.a); }
    public override object Read(ES2Reader r) { return new Color32(r.reader.ReadByte(), r.reader.ReadByte(), r.reader.ReadByte(), r.reader.ReadByte()); }
}

public sealed class ES2_Rect : ES2Type
{
    public ES2_Rect() : base(typeof(Rect)) { }
    public override void Write(object d, ES2Writer w) { Rect v = (Rect)d; w.writer.Write(v.x); w.writer.Write(v.y); w.writer.Write(v.width); w.writer.Write(v.height); }
    public override object Read(ES2Reader r) { return new Rect(r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Bounds : ES2Type
{
    public ES2_Bounds() : base(typeof(Bounds)) { }
    public override void Write(object d, ES2Writer w) { Bounds b = (Bounds)d; w.Write(b.center); w.Write(b.size); }
    public override object Read(ES2Reader r) { return new Bounds(r.Read<Vector3>(), r.Read<Vector3>()); }
}

public sealed class ES2_Matrix4x4 : ES2Type
{
    public ES2_Matrix4x4() : base(typeof(Matrix4x4)) { }
    public override void Write(object d, ES2Writer w)
    {
        Matrix4x4 m = (Matrix4x4)d;
        foreach (float f in new[] { m.m00, m.m01, m.m02, m.m03, m.m10, m.m11, m.m12, m.m13, m.m20, m.m21, m.m22, m.m23, m.m30, m.m31, m.m32, m.m33 }) w.writer.Write(f);
    }
    public override object Read(ES2Reader r)
    {
        float[] f = new float[16];
        for (int i = 0; i < 16; i++) f[i] = r.reader.ReadSingle();
        return new Matrix4x4 { m00 = f[0], m01 = f[1], m02 = f[2], m03 = f[3], m10 = f[4], m11 = f[5], m12 = f[6], m13 = f[7], m20 = f[8], m21 = f[9], m22 = f[10], m23 = f[11], m30 = f[12], m31 = f[13], m32 = f[14], m33 = f[15] };
    }
}

public sealed class ES2_BoneWeight : ES2Type
{
    public ES2_BoneWeight() : base(typeof(BoneWeight)) { }
    public override void Write(object d, ES2Writer w)
    {
        BoneWeight b = (BoneWeight)d;
        w.writer.Write(b.boneIndex0); w.writer.Write(b.boneIndex1); w.writer.Write(b.boneIndex2); w.writer.Write(b.boneIndex3);
        w.writer.Write(b.weight0); w.writer.Write(b.weight1); w.writer.Write(b.weight2); w.writer.Write(b.weight3);
    }
    public override object Read(ES2Reader r)
    {
        BoneWeight b = new BoneWeight();
        b.boneIndex0 = r.reader.ReadInt32(); b.boneIndex1 = r.reader.ReadInt32(); b.boneIndex2 = r.reader.ReadInt32(); b.boneIndex3 = r.reader.ReadInt32();
        b.weight0 = r.reader.ReadSingle(); b.weight1 = r.reader.ReadSingle(); b.weight2 = r.reader.ReadSingle(); b.weight3 = r.reader.ReadSingle();
        return b;
    }
}

public sealed class ES2_GradientColorKey : ES2Type
{
    public ES2_GradientColorKey() : base(typeof(GradientColorKey)) { }
    public override void Write(object d, ES2Writer w) { GradientColorKey k = (GradientColorKey)d; w.Write(k.color); w.writer.Write(k.time); }
    public override object Read(ES2Reader r) { return new GradientColorKey(r.Read<Color>(), r.reader.ReadSingle()); }
}

public sealed class ES2_GradientAlphaKey : ES2Type
{
    public ES2_GradientAlphaKey() : base(typeof(GradientAlphaKey)) { }
    public override void Write(object d, ES2Writer w) { GradientAlphaKey k = (GradientAlphaKey)d; w.writer.Write(k.alpha); w.writer.Write(k.time); }
    public override object Read(ES2Reader r) { return new GradientAlphaKey(r.reader.ReadSingle(), r.reader.ReadSingle()); }
}

public sealed class ES2_Gradient : ES2Type
{
    public ES2_Gradient() : base(typeof(Gradient)) { }
    public override void Write(object d, ES2Writer w) { Gradient g = (Gradient)d; w.Write(g.colorKeys); w.Write(g.alphaKeys); }
    public override object Read(ES2Reader r) { Gradient g = new Gradient(); Read(r, g); return g; }
    public override void Read(ES2Reader r, object obj) { Gradient g = (Gradient)obj; g.colorKeys = r.Read<GradientColorKey[]>(); g.alphaKeys = r.Read<GradientAlphaKey[]>(); }
}

// Art is kept in its plainest form: a texture's size and pixels, a sprite's texture and rect, a
// mesh's vertices and triangles, a material's name (loaded back through Resources).
public sealed class ES2_Texture2D : ES2Type
{
    public ES2_Texture2D() : base(typeof(Texture2D)) { }
    public override void Write(object d, ES2Writer w) { Texture2D t = (Texture2D)d; w.writer.Write(t.width); w.writer.Write(t.height); w.Write(t.GetPixels()); }
    public override object Read(ES2Reader r) { Texture2D t = new Texture2D(r.reader.ReadInt32(), r.reader.ReadInt32()); t.SetPixels(r.Read<Color[]>()); return t; }
}

public sealed class ES2_Texture : ES2Type
{
    public ES2_Texture() : base(typeof(Texture)) { }
    public override void Write(object d, ES2Writer w) { w.Write((Texture2D)d); }
    public override object Read(ES2Reader r) { return r.Read<Texture2D>(); }
}

public sealed class ES2_Sprite : ES2Type
{
    public ES2_Sprite() : base(typeof(Sprite)) { }
    public override void Write(object d, ES2Writer w) { Sprite s = (Sprite)d; w.Write(s.texture); w.Write(s.rect); }
    public override object Read(ES2Reader r) { return Sprite.Create(r.Read<Texture2D>(), r.Read<Rect>(), new Vector2(0.5f, 0.5f)); }
}

public sealed class ES2_Mesh : ES2Type
{
    public ES2_Mesh() : base(typeof(Mesh)) { }
    public override void Write(object d, ES2Writer w) { Mesh m = (Mesh)d; w.Write(m.vertices); w.Write(m.triangles); }
    public override object Read(ES2Reader r) { Mesh m = new Mesh(); Read(r, m); return m; }
    public override void Read(ES2Reader r, object obj) { Mesh m = (Mesh)obj; m.vertices = r.Read<Vector3[]>(); m.triangles = r.Read<int[]>(); }
}

public sealed class ES2_Material : ES2Type
{
    public ES2_Material() : base(typeof(Material)) { }
    public override void Write(object d, ES2Writer w) { w.writer.Write(((Material)d).name); }
    public override object Read(ES2Reader r) { return Resources.Load(r.reader.ReadString(), typeof(Material)) as Material; }
}

public sealed class ES2_BoxCollider : ES2Type
{
    public ES2_BoxCollider() : base(typeof(BoxCollider)) { }
    public override void Write(object d, ES2Writer w) { BoxCollider c = (BoxCollider)d; w.Write(c.center); w.Write(c.size); }
    public override object Read(ES2Reader r) { BoxCollider c = GetOrCreate<BoxCollider>(); Read(r, c); return c; }
    public override void Read(ES2Reader r, object obj) { BoxCollider c = (BoxCollider)obj; c.center = r.Read<Vector3>(); c.size = r.Read<Vector3>(); }
}

public sealed class ES2_SphereCollider : ES2Type
{
    public ES2_SphereCollider() : base(typeof(SphereCollider)) { }
    public override void Write(object d, ES2Writer w) { SphereCollider c = (SphereCollider)d; w.Write(c.center); w.writer.Write(c.radius); }
    public override object Read(ES2Reader r) { SphereCollider c = GetOrCreate<SphereCollider>(); Read(r, c); return c; }
    public override void Read(ES2Reader r, object obj) { SphereCollider c = (SphereCollider)obj; c.center = r.Read<Vector3>(); c.radius = r.reader.ReadSingle(); }
}

public sealed class ES2_CapsuleCollider : ES2Type
{
    public ES2_CapsuleCollider() : base(typeof(CapsuleCollider)) { }
    public override void Write(object d, ES2Writer w) { CapsuleCollider c = (CapsuleCollider)d; w.Write(c.center); w.writer.Write(c.radius); w.writer.Write(c.height); w.writer.Write(c.direction); }
    public override object Read(ES2Reader r) { CapsuleCollider c = GetOrCreate<CapsuleCollider>(); Read(r, c); return c; }
    public override void Read(ES2Reader r, object obj)
    {
        CapsuleCollider c = (CapsuleCollider)obj;
        c.center = r.Read<Vector3>(); c.radius = r.reader.ReadSingle(); c.height = r.reader.ReadSingle(); c.direction = r.reader.ReadInt32();
    }
}

public sealed class ES2_MeshCollider : ES2Type
{
    public ES2_MeshCollider() : base(typeof(MeshCollider)) { }
    public override void Write(object d, ES2Writer w) { w.Write(((MeshCollider)d).sharedMesh); }
    public override object Read(ES2Reader r) { MeshCollider c = GetOrCreate<MeshCollider>(); Read(r, c); return c; }
    public override void Read(ES2Reader r, object obj) { ((MeshCollider)obj).sharedMesh = r.Read<Mesh>(); }
}

public sealed class ES2_PolygonCollider2D : ES2Type
{
    public ES2_PolygonCollider2D() : base(typeof(PolygonCollider2D)) { }
    public override void Write(object d, ES2Writer w) { w.Write(((PolygonCollider2D)d).points); }
    public override object Read(ES2Reader r) { PolygonCollider2D c = GetOrCreate<PolygonCollider2D>(); Read(r, c); return c; }
    public override void Read(ES2Reader r, object obj) { ((PolygonCollider2D)obj).points = r.Read<Vector2[]>(); }
}

// The auto-save manager holds no state of its own here.
public sealed class ES2_ES2AutoSaveManager : ES2Type
{
    public ES2_ES2AutoSaveManager() : base(typeof(ES2AutoSaveManager)) { }
    public override void Write(object d, ES2Writer w) { }
    public override object Read(ES2Reader r) { return GetOrCreate<ES2AutoSaveManager>(); }
    public override void Read(ES2Reader r, object obj) { }
}
