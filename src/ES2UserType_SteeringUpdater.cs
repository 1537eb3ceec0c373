/*
 * Stores a SteeringUpdater's steering range for ES2 as a leading int 1 followed by one float.
 * Read(reader) gets or creates the component, and Read(reader, c) reads the int and then sets the
 * range.
 */
using UnityEngine;

public class ES2UserType_SteeringUpdater : ES2Type
{

	public ES2UserType_SteeringUpdater() : base(typeof(SteeringUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SteeringUpdater component = (SteeringUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<float>(component.SteeringRange);
 	}

	public override object Read(ES2Reader reader)
	{
		SteeringUpdater component = ES2Type.GetOrCreate<SteeringUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SteeringUpdater component = (SteeringUpdater)c;
		int version = reader.Read<int>();
 		component.SteeringRange = reader.Read<float>();
	}
}
