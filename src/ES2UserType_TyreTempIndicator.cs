/*
 * Saves a TyreTempIndicator for ES2 as a leading int 1, the show-temperatures flag, and the
 * minimum and maximum optimal temperatures. Read restores them in the same order into a component
 * from GetOrCreate.
 */
using UnityEngine;

public class ES2UserType_TyreTempIndicator : ES2Type
{

	public ES2UserType_TyreTempIndicator() : base(typeof(TyreTempIndicator)){}

	public override void Write(object obj, ES2Writer writer)
	{
		TyreTempIndicator component = (TyreTempIndicator)obj;
		writer.Write<int>(1);
 		writer.Write<bool>(component.bDisplayTemps);
 		writer.Write<float>(component.MinOptimalTemp);
 		writer.Write<float>(component.MaxOptimalTemp);
 	}

	public override object Read(ES2Reader reader)
	{
		TyreTempIndicator component = ES2Type.GetOrCreate<TyreTempIndicator>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		TyreTempIndicator component = (TyreTempIndicator)c;
		int version = reader.Read<int>();
 		component.bDisplayTemps = reader.Read<bool>();
 		// Min is read before max, as it was written; reading them in the other order would swap
 		// the two limits.
 		component.MinOptimalTemp = reader.Read<float>();
 		component.MaxOptimalTemp = reader.Read<float>();
	}
}
