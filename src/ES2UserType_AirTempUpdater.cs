/*
 * Delegates both saving and loading of an AirTempUpdater to UpdateTextDataSaver, so its stored
 * layout is whatever that shared helper writes and reads.
 */
using UnityEngine;

public class ES2UserType_AirTempUpdater : ES2Type
{

	public ES2UserType_AirTempUpdater() : base(typeof(AirTempUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		AirTempUpdater component = ES2Type.GetOrCreate<AirTempUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
