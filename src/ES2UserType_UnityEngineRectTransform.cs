/*
 * Stores a RectTransform for ES2 as a leading int 1, its local position, local rotation and local
 * scale. Read(reader) gets or creates the component and Read(reader, c) restores the three values
 * in that order.
 */
using UnityEngine;

public class ES2UserType_UnityEngineRectTransform : ES2Type
{

	public ES2UserType_UnityEngineRectTransform() : base(typeof(RectTransform)){}

	public override void Write(object obj, ES2Writer writer)
	{
		RectTransform component = (RectTransform)obj;
		writer.Write<int>(1);
 		writer.Write<Vector3>(component.localPosition);
 		writer.Write<Quaternion>(component.localRotation);
 		writer.Write<Vector3>(component.localScale);
 	}

	public override object Read(ES2Reader reader)
	{
		RectTransform component = ES2Type.GetOrCreate<RectTransform>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		RectTransform component = (RectTransform)c;
		int version = reader.Read<int>();
 		// Only these three values come back; anchors and size keep whatever the component already
 		// had.
 		component.localPosition = reader.Read<Vector3>();
 		component.localRotation = reader.Read<Quaternion>();
 		component.localScale = reader.Read<Vector3>();
	}
}
