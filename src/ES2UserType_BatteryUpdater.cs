/*
 * Hands all saving and loading of a BatteryUpdater to UpdateTextDataSaver, so it shares that
 * helper's stored layout.
 */
using UnityEngine;

public class ES2UserType_BatteryUpdater : ES2Type
{

	public ES2UserType_BatteryUpdater() : base(typeof(BatteryUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		BatteryUpdater component = ES2Type.GetOrCreate<BatteryUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
