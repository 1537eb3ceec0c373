/*
 * Delegates a BrakeBiasUpdater's saving and loading to UpdateTextDataSaver, so its record is that
 * helper's layout.
 */
using UnityEngine;

public class ES2UserType_BrakeBiasUpdater : ES2Type
{

	public ES2UserType_BrakeBiasUpdater() : base(typeof(BrakeBiasUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		BrakeBiasUpdater component = ES2Type.GetOrCreate<BrakeBiasUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
