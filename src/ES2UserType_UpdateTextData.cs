/*
 * An Easy Save 2 handler for UpdateTextData that passes both directions to UpdateTextDataSaver.
 * The one-argument Read gets the component from ES2Type.GetOrCreate, then fills it through the
 * two-argument Read.
 */
using UnityEngine;

public class ES2UserType_UpdateTextData : ES2Type
{

	public ES2UserType_UpdateTextData() : base(typeof(UpdateTextData)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		UpdateTextData component = ES2Type.GetOrCreate<UpdateTextData>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
