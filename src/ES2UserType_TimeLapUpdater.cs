/*
 * Saves and loads a TimeLapUpdater for ES2 by delegating both directions to UpdateTextDataSaver;
 * reading starts from GetOrCreate.
 */
using UnityEngine;

public class ES2UserType_TimeLapUpdater : ES2Type
{

	public ES2UserType_TimeLapUpdater() : base(typeof(TimeLapUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		TimeLapUpdater component = ES2Type.GetOrCreate<TimeLapUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
