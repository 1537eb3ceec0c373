/*
 * Saves and restores a Transform's local position, rotation and scale. Write emits an int 1 and
 * then the three values, and the two-argument Read takes them back in the same order. The
 * one-argument Read gets an instance from ES2Type.GetOrCreate and fills it.
 */
using UnityEngine;

public class ES2UserType_UnityEngineTransform : ES2Type
{

	public ES2UserType_UnityEngineTransform() : base(typeof(Transform)){}

	public override void Write(object obj, ES2Writer writer)
	{
		Transform component = (Transform)obj;
		writer.Write<int>(1);
 		writer.Write<Vector3>(component.localPosition);
 		writer.Write<Quaternion>(component.localRotation);
 		writer.Write<Vector3>(component.localScale);
 	}

	public override object Read(ES2Reader reader)
	{
		Transform component = ES2Type.GetOrCreate<Transform>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		Transform component = (Transform)c;
		int version = reader.Read<int>();
 		component.localPosition = reader.Read<Vector3>();
 		component.localRotation = reader.Read<Quaternion>();
 		component.localScale = reader.Read<Vector3>();
	}
}
