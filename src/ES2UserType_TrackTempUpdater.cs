/*
 * Persists a TrackTempUpdater for ES2: Write and Read(reader, c) defer to UpdateTextDataSaver, and
 * Read(reader) gets or creates the component first.
 */
using UnityEngine;

public class ES2UserType_TrackTempUpdater : ES2Type
{

	public ES2UserType_TrackTempUpdater() : base(typeof(TrackTempUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		TrackTempUpdater component = ES2Type.GetOrCreate<TrackTempUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
