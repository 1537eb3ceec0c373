/*
 * Lets ES2 save and load a SpeedUpdater by passing it to UpdateTextDataSaver in both directions,
 * after GetOrCreate when reading.
 */
using UnityEngine;

public class ES2UserType_SpeedUpdater : ES2Type
{

	public ES2UserType_SpeedUpdater() : base(typeof(SpeedUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		SpeedUpdater component = ES2Type.GetOrCreate<SpeedUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
