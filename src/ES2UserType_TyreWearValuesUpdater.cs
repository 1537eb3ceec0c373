/*
 * Persists a TyreWearValuesUpdater for ES2 through UpdateTextDataSaver for both writing and
 * reading; Read(reader) gets or creates the component first.
 */
using UnityEngine;

public class ES2UserType_TyreWearValuesUpdater : ES2Type
{

	public ES2UserType_TyreWearValuesUpdater() : base(typeof(TyreWearValuesUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		TyreWearValuesUpdater component = ES2Type.GetOrCreate<TyreWearValuesUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
