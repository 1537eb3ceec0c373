/*
 * Serialises an AnimationCurve for ES2 as a leading int 1 and its keyframe array. Read(reader)
 * starts from an empty new curve, and the read assigns the whole key array at once, replacing any
 * keys already there.
 */
using UnityEngine;

public class ES2UserType_UnityEngineAnimationCurve : ES2Type
{

	public ES2UserType_UnityEngineAnimationCurve() : base(typeof(AnimationCurve)){}

	public override void Write(object obj, ES2Writer writer)
	{
		AnimationCurve curve = (AnimationCurve)obj;
		writer.Write<int>(1);
 		writer.Write<Keyframe>(curve.keys);
 	}

	public override object Read(ES2Reader reader)
	{
		AnimationCurve curve = new AnimationCurve();
		Read(reader, curve);
		return curve;
	}

	public override void Read(ES2Reader reader, object c)
	{
		AnimationCurve curve = (AnimationCurve)c;
		int version = reader.Read<int>();
 		curve.keys = reader.Read<Keyframe[]>();
	}
}
