/*
 * Lets ES2 save and load a TyreTempUpdater by passing it to UpdateTextDataSaver in both
 * directions, after GetOrCreate when reading.
 */
using UnityEngine;

public class ES2UserType_TyreTempUpdater : ES2Type
{

	public ES2UserType_TyreTempUpdater() : base(typeof(TyreTempUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		TyreTempUpdater component = ES2Type.GetOrCreate<TyreTempUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
