/*
 * An Easy Save 2 handler for WaterTempUpdater. It uses UpdateTextDataSaver just as
 * ES2UserType_UpdateTextData does, so both types are saved in that one layout.
 */
using UnityEngine;

public class ES2UserType_WaterTempUpdater : ES2Type
{

	public ES2UserType_WaterTempUpdater() : base(typeof(WaterTempUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		WaterTempUpdater component = ES2Type.GetOrCreate<WaterTempUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
