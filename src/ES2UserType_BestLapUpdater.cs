/*
 * Serializes a BestLapUpdater by delegating Write and the two-argument Read to
 * UpdateTextDataSaver; this class adds no fields of its own.
 */
using UnityEngine;

public class ES2UserType_BestLapUpdater : ES2Type
{

	public ES2UserType_BestLapUpdater() : base(typeof(BestLapUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		BestLapUpdater component = ES2Type.GetOrCreate<BestLapUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
