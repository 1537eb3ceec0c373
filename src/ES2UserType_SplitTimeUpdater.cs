/*
 * Saves a SplitTimeUpdater's options for ES2: a leading int 1, the ignore-global flag, the text
 * alignment, the split type, and the clear-after-time and gain/loss colouring flags. Read fills
 * them back in that same order into a component from GetOrCreate.
 */
using UnityEngine;

public class ES2UserType_SplitTimeUpdater : ES2Type
{

	public ES2UserType_SplitTimeUpdater() : base(typeof(SplitTimeUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SplitTimeUpdater component = (SplitTimeUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<bool>(component.IgnoreGlobalValues);
 		// Both enums go through the writer's generic Write, and Read names the same enum types so
 		// each value comes back as the type it was written as.
 		writer.Write<UpdateTextData.Alignment>(component.textAlignment);
 		writer.Write<SplitTimeUpdater.SplitTypeE>(component.SplitType);
 		writer.Write<bool>(component.bClearAfterTime);
 		writer.Write<bool>(component.bColourGainLoss);
 	}

	public override object Read(ES2Reader reader)
	{
		SplitTimeUpdater component = ES2Type.GetOrCreate<SplitTimeUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SplitTimeUpdater component = (SplitTimeUpdater)c;
		int version = reader.Read<int>();
 		component.IgnoreGlobalValues = reader.Read<bool>();
 		component.textAlignment = reader.Read<UpdateTextData.Alignment>();
 		component.SplitType = reader.Read<SplitTimeUpdater.SplitTypeE>();
 		component.bClearAfterTime = reader.Read<bool>();
 		component.bColourGainLoss = reader.Read<bool>();
	}
}
