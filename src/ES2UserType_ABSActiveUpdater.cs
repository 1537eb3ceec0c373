/*
 * Saves an ABSActiveUpdater as a format version, currently 1, followed by its IgnoreGlobalValues
 * flag; Read must consume the same two values in the same order.
 */
using UnityEngine;

public class ES2UserType_ABSActiveUpdater : ES2Type
{

	public ES2UserType_ABSActiveUpdater() : base(typeof(ABSActiveUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		ABSActiveUpdater component = (ABSActiveUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<bool>(component.IgnoreGlobalValues);
 	}

	public override object Read(ES2Reader reader)
	{
		ABSActiveUpdater component = ES2Type.GetOrCreate<ABSActiveUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		ABSActiveUpdater component = (ABSActiveUpdater)c;
		// The version is consumed to keep the stream aligned; with a single format it selects
		// nothing.
		int version = reader.Read<int>();
 		component.IgnoreGlobalValues = reader.Read<bool>();
	}
}
