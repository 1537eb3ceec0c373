/*
 * Saves a BoxWidget's size, gap, line and segment settings after version 2; Read takes NumSegs
 * only when the stored version is 2 or higher, so version 1 records still load.
 */
using UnityEngine;

public class ES2UserType_BoxWidget : ES2Type
{

	public ES2UserType_BoxWidget() : base(typeof(BoxWidget)){}

	public override void Write(object obj, ES2Writer writer)
	{
		BoxWidget component = (BoxWidget)obj;
		writer.Write<int>(2);
 		writer.Write<float>(component.Width);
 		writer.Write<float>(component.Height);
 		writer.Write<float>(component.TopGapSize);
 		writer.Write<float>(component.BottomGapSize);
 		writer.Write<float>(component.LineRadius);
 		writer.Write<bool>(component.bRound);
 		writer.Write<bool>(component.bIgnoreGlobal);
 		writer.Write<Color>(component.LineColour);
 		// NumSegs sits last, after the version 1 fields, because version 1 records stop before it.
 		writer.Write<int>(component.NumSegs);
 	}

	public override object Read(ES2Reader reader)
	{
		BoxWidget component = ES2Type.GetOrCreate<BoxWidget>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		BoxWidget component = (BoxWidget)c;
		int version = reader.Read<int>();
 		component.Width = reader.Read<float>();
 		component.Height = reader.Read<float>();
 		component.TopGapSize = reader.Read<float>();
 		component.BottomGapSize = reader.Read<float>();
 		component.LineRadius = reader.Read<float>();
 		component.bRound = reader.Read<bool>();
 		component.bIgnoreGlobal = reader.Read<bool>();
 		component.LineColour = reader.Read<Color>();
 		// A version 1 record ends after LineColour, so NumSegs is not read and the component keeps
 		// its current segment count.
 		if(version >= 2)
 		{
 			component.NumSegs = reader.Read<int>();
 		}
	}
}
