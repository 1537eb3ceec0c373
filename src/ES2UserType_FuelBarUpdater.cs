/*
 * Saves a FuelBarUpdater as version 1 followed by bar height, global-override flag and custom
 * colour, the same layout as the battery bar serializers.
 */
using UnityEngine;

public class ES2UserType_FuelBarUpdater : ES2Type
{

	public ES2UserType_FuelBarUpdater() : base(typeof(FuelBarUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		FuelBarUpdater component = (FuelBarUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<float>(component.BarHeight);
 		writer.Write<bool>(component.bIgnoreGlobal);
 		writer.Write<Color>(component.CustomColour);
 	}

	public override object Read(ES2Reader reader)
	{
		FuelBarUpdater component = ES2Type.GetOrCreate<FuelBarUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		FuelBarUpdater component = (FuelBarUpdater)c;
		// The version is read so the three fields that follow line up; it does not change what is
		// read.
		int version = reader.Read<int>();
 		component.BarHeight = reader.Read<float>();
 		component.bIgnoreGlobal = reader.Read<bool>();
 		component.CustomColour = reader.Read<Color>();
	}
}
