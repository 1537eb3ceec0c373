/*
 * Saves and restores a WidgetInfo as an int 1, its Name and its Compatability list of
 * Shared.GameType. Unlike the component handlers, the one-argument Read builds the object with
 * new, not ES2Type.GetOrCreate.
 */
using System.Collections.Generic;

public class ES2UserType_WidgetInfo : ES2Type
{

	public ES2UserType_WidgetInfo() : base(typeof(WidgetInfo)){}

	public override void Write(object obj, ES2Writer writer)
	{
		WidgetInfo info = (WidgetInfo)obj;
		writer.Write<int>(1);
 		writer.Write<string>(info.Name);
 		writer.Write<List<Shared.GameType>>(info.Compatability);
 	}

	public override object Read(ES2Reader reader)
	{
		WidgetInfo info = new WidgetInfo();
		Read(reader, info);
		return info;
	}

	public override void Read(ES2Reader reader, object c)
	{
		WidgetInfo info = (WidgetInfo)c;
		int version = reader.Read<int>();
 		info.Name = reader.Read<string>();
 		info.Compatability = reader.Read<List<Shared.GameType>>();
	}
}
