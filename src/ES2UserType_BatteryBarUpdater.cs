/*
 * Stores a BatteryBarUpdater as version 1 followed by BarHeight, bIgnoreGlobal and CustomColour,
 * the same field list and order as the battery-allocation and fuel-bar serializers.
 */
using UnityEngine;

public class ES2UserType_BatteryBarUpdater : ES2Type
{

	public ES2UserType_BatteryBarUpdater() : base(typeof(BatteryBarUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		BatteryBarUpdater component = (BatteryBarUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<float>(component.BarHeight);
 		writer.Write<bool>(component.bIgnoreGlobal);
 		writer.Write<Color>(component.CustomColour);
 	}

	public override object Read(ES2Reader reader)
	{
		BatteryBarUpdater component = ES2Type.GetOrCreate<BatteryBarUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		BatteryBarUpdater component = (BatteryBarUpdater)c;
		// Fields must be read in exactly the order Write emits them, since the stream holds no
		// field names.
		int version = reader.Read<int>();
 		component.BarHeight = reader.Read<float>();
 		component.bIgnoreGlobal = reader.Read<bool>();
 		component.CustomColour = reader.Read<Color>();
	}
}
