/*
 * Saves a TyreWearUpdater for ES2 as a leading int 1, the wear-alert flag, the custom-range flag
 * and the custom scale floor. Read takes the int first and then the three values in that order.
 */
using UnityEngine;

public class ES2UserType_TyreWearUpdater : ES2Type
{

	public ES2UserType_TyreWearUpdater() : base(typeof(TyreWearUpdater)){}

	public override void Write(object obj, ES2Writer writer)
	{
		TyreWearUpdater component = (TyreWearUpdater)obj;
		writer.Write<int>(1);
 		writer.Write<bool>(component.bWearAlert);
 		writer.Write<bool>(component.bUseCustomRange);
 		writer.Write<float>(component.CustomScaleFloor);
 	}

	public override object Read(ES2Reader reader)
	{
		TyreWearUpdater component = ES2Type.GetOrCreate<TyreWearUpdater>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		TyreWearUpdater component = (TyreWearUpdater)c;
		int version = reader.Read<int>();
 		component.bWearAlert = reader.Read<bool>();
 		// The custom-range flag and the scale floor are restored independently; both are read even
 		// when the flag is false.
 		component.bUseCustomRange = reader.Read<bool>();
 		component.CustomScaleFloor = reader.Read<float>();
	}
}
