using UnityEngine;

public class ES2UserType_UnityEngineKeyframe : ES2Type
{

	public ES2UserType_UnityEngineKeyframe() : base(typeof(Keyframe)){}

	public override void Write(object obj, ES2Writer writer)
	{
		Keyframe key = (Keyframe)obj;
		writer.Write<int>(1);
 		writer.Write<float>(key.time);
 		writer.Write<float>(key.value);
 		writer.Write<float>(key.inTangent);
 		writer.Write<float>(key.outTangent);
 	}

	// A Keyframe is a struct, so it can only be read as a new value, not into an existing one.
	public override object Read(ES2Reader reader)
	{
		int version = reader.Read<int>();
		return new Keyframe(reader.Read<float>(), reader.Read<float>(), reader.Read<float>(), reader.Read<float>());
	}
}
