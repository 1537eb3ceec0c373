/*
 * Gives SessionUpdater an ES2 type. Write and Read(reader, c) both hand the component to
 * UpdateTextDataSaver, and Read(reader) gets or creates the component before filling it.
 */
using UnityEngine;

public class ES2UserType_SessionUpdater : ES2Type
{

	public ES2UserType_SessionUpdater() : base(typeof(SessionUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		UpdateTextDataSaver.Write( obj, writer);
	}

	public override object Read(ES2Reader reader)
	{
		SessionUpdater component = ES2Type.GetOrCreate<SessionUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		UpdateTextDataSaver.Read( reader, c);
	}
}
