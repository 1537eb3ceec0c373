/*
 * Saves a BatteryAllocationUpdater's bar height, global-override flag and custom colour after a
 * version number of 1, and reads them back in that order.
 */
using UnityEngine;

public class ES2UserType_BatteryAllocationUpdater : ES2Type
{

	public ES2UserType_BatteryAllocationUpdater() : base(typeof(BatteryAllocationUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		BatteryAllocationUpdater component = (BatteryAllocationUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<float>(component.BarHeight);
 		writer.Write<bool>(component.bIgnoreGlobal);
 		writer.Write<Color>(component.CustomColour);
 	}

	public override object Read(ES2Reader reader)
	{
		BatteryAllocationUpdater component = ES2Type.GetOrCreate<BatteryAllocationUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		BatteryAllocationUpdater component = (BatteryAllocationUpdater)c;
		// The version is read only to step past it; every record holds the same three fields, so
		// reads must keep the write order.
		int version = reader.Read<int>();
 		component.BarHeight = reader.Read<float>();
 		component.bIgnoreGlobal = reader.Read<bool>();
 		component.CustomColour = reader.Read<Color>();
	}
}
