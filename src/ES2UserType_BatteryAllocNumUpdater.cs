/*
 * Serializes a BatteryAllocNumUpdater entirely through UpdateTextDataSaver; the one-argument Read
 * obtains an instance with GetOrCreate and fills it through the two-argument Read.
 */
using UnityEngine;

public class ES2UserType_BatteryAllocNumUpdater : ES2Type
{

	public ES2UserType_BatteryAllocNumUpdater() : base(typeof(BatteryAllocNumUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		BatteryAllocNumUpdater component = ES2Type.GetOrCreate<BatteryAllocNumUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
