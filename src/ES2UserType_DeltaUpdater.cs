/*
 * Saves a DeltaUpdater's colouring, precision, global-override, alignment and capping settings
 * after version 3; Read always fills the version 1 fields and the later ones only when the stored
 * version includes them.
 */
using UnityEngine;

public class ES2UserType_DeltaUpdater : ES2Type
{

	public ES2UserType_DeltaUpdater() : base(typeof(DeltaUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		DeltaUpdater component = (DeltaUpdater)obj;
		writer.Write<int>(3);
 		writer.Write<bool>(component.bColourGainLoss);
 		writer.Write<int>(component.PrecisionPlaces);
 		writer.Write<bool>(component.IgnoreGlobalValues);
 		writer.Write<UpdateTextData.Alignment>(component.textAlignment);
 		writer.Write<bool>(component.bCapDelta);
 	}

	public override object Read(ES2Reader reader)
	{
		DeltaUpdater component = ES2Type.GetOrCreate<DeltaUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		DeltaUpdater component = (DeltaUpdater)c;
		int version = reader.Read<int>();
 		component.bColourGainLoss = reader.Read<bool>();
 		component.PrecisionPlaces = reader.Read<int>();
 		component.IgnoreGlobalValues = reader.Read<bool>();
 		// A version 1 record stops after IgnoreGlobalValues, so alignment and capping keep their
 		// current values; a version 2 record also restores textAlignment but not bCapDelta.
 		if(version >= 2)
 		{
 			component.textAlignment = reader.Read<UpdateTextData.Alignment>();
 		}
 		if(version >= 3)
 		{
 			component.bCapDelta = reader.Read<bool>();
 		}
	}
}
