/*
 * Saves and loads a TCActiveUpdater for ES2 by delegating both directions to UpdateTextDataSaver;
 * reading starts from GetOrCreate.
 */
using UnityEngine;

public class ES2UserType_TCActiveUpdater : ES2Type
{

	public ES2UserType_TCActiveUpdater() : base(typeof(TCActiveUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		TCActiveUpdater component = ES2Type.GetOrCreate<TCActiveUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
