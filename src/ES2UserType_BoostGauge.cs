/*
 * Saves a BoostGauge's dial geometry, visibility flags, colours, boost range, global-override flag
 * and font index after a version number of 1, and restores them in the same sequence. Read has no
 * version branches, so a new field needs a higher number in Write and a guarded read in Read, as
 * in the other serializers.
 */
using UnityEngine;

public class ES2UserType_BoostGauge : ES2Type
{

	public ES2UserType_BoostGauge() : base(typeof(BoostGauge)){}

	public override void Write(object obj, ES2Writer writer)
	{
		BoostGauge component = (BoostGauge)obj;
		writer.Write<int>(1);
 		writer.Write<float>(component.StartAngle);
 		writer.Write<float>(component.RangeAngle);
 		writer.Write<bool>(component.bShowFace);
 		writer.Write<bool>(component.bShowLabel);
 		writer.Write<bool>(component.bShowBezel);
 		writer.Write<bool>(component.bShowTicks);
 		writer.Write<bool>(component.bShowText);
 		writer.Write<Color>(component.FaceColour);
 		writer.Write<Color>(component.TextColour);
 		writer.Write<Color>(component.TickColour);
 		writer.Write<Color>(component.NeedlePointerColour);
 		writer.Write<Color>(component.NeedleBaseColour);
 		writer.Write<Color>(component.NeedleCapColour);
 		writer.Write<bool>(component.bDynamicMaxBoost);
 		writer.Write<float>(component.FixedMaxBoost);
 		writer.Write<float>(component.MinBoost);
 		writer.Write<float>(component.StepSize);
 		writer.Write<bool>(component.bIgnoreGlobal);
 		writer.Write<int>(component.Font);
 	}

	public override object Read(ES2Reader reader)
	{
		BoostGauge component = ES2Type.GetOrCreate<BoostGauge>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		BoostGauge component = (BoostGauge)c;
		// With only version 1 in use the value is not branched on, but it still has to be consumed
		// before the fields.
		int version = reader.Read<int>();
 		component.StartAngle = reader.Read<float>();
 		component.RangeAngle = reader.Read<float>();
 		component.bShowFace = reader.Read<bool>();
 		component.bShowLabel = reader.Read<bool>();
 		component.bShowBezel = reader.Read<bool>();
 		component.bShowTicks = reader.Read<bool>();
 		component.bShowText = reader.Read<bool>();
 		// The six colours are read as written: face, text, tick, needle pointer, needle base,
 		// needle cap; swapping two lines would silently exchange colours rather than fail.
 		component.FaceColour = reader.Read<Color>();
 		component.TextColour = reader.Read<Color>();
 		component.TickColour = reader.Read<Color>();
 		component.NeedlePointerColour = reader.Read<Color>();
 		component.NeedleBaseColour = reader.Read<Color>();
 		component.NeedleCapColour = reader.Read<Color>();
 		// Both bDynamicMaxBoost and FixedMaxBoost are restored regardless of the flag's value.
 		component.bDynamicMaxBoost = reader.Read<bool>();
 		component.FixedMaxBoost = reader.Read<float>();
 		component.MinBoost = reader.Read<float>();
 		component.StepSize = reader.Read<float>();
 		component.bIgnoreGlobal = reader.Read<bool>();
 		component.Font = reader.Read<int>();
	}
}
