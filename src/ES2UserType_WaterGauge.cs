/*
 * Saves and restores a WaterGauge's settings. Write emits an int 1, then the two angles, five
 * visibility flags, six colours, the temperature range and step, bIgnoreGlobal and Font. The
 * two-argument Read assigns them back in that same order. The one-argument Read gets the component
 * from ES2Type.GetOrCreate and fills it through the other Read.
 */
using UnityEngine;

public class ES2UserType_WaterGauge : ES2Type
{

	public ES2UserType_WaterGauge() : base(typeof(WaterGauge)){}

	public override void Write(object obj, ES2Writer writer)
	{
		WaterGauge component = (WaterGauge)obj;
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
 		writer.Write<int>(component.MaxWaterTemp);
 		writer.Write<int>(component.MinWaterTemp);
 		writer.Write<int>(component.StepSize);
 		writer.Write<bool>(component.bIgnoreGlobal);
 		writer.Write<int>(component.Font);
 	}

	public override object Read(ES2Reader reader)
	{
		WaterGauge component = ES2Type.GetOrCreate<WaterGauge>();
		Read(reader, component);
		return component;
	}

	/// <summary>
	/// No value is read by name, so each Read&lt;T&gt; must match the type and position of the
	/// Write&lt;T&gt; above. Swapping two bools, or adding a field on one side only, shifts every
	/// value after it.
	/// </summary>
	public override void Read(ES2Reader reader, object c)
	{
		WaterGauge component = (WaterGauge)c;
		int version = reader.Read<int>();
 		component.StartAngle = reader.Read<float>();
 		component.RangeAngle = reader.Read<float>();
 		component.bShowFace = reader.Read<bool>();
 		component.bShowLabel = reader.Read<bool>();
 		component.bShowBezel = reader.Read<bool>();
 		component.bShowTicks = reader.Read<bool>();
 		component.bShowText = reader.Read<bool>();
 		component.FaceColour = reader.Read<Color>();
 		component.TextColour = reader.Read<Color>();
 		component.TickColour = reader.Read<Color>();
 		component.NeedlePointerColour = reader.Read<Color>();
 		component.NeedleBaseColour = reader.Read<Color>();
 		component.NeedleCapColour = reader.Read<Color>();
 		// MaxWaterTemp comes before MinWaterTemp here, as in Write; reversing only one side would
 		// swap the range.
 		component.MaxWaterTemp = reader.Read<int>();
 		component.MinWaterTemp = reader.Read<int>();
 		component.StepSize = reader.Read<int>();
 		component.bIgnoreGlobal = reader.Read<bool>();
 		component.Font = reader.Read<int>();
	}
}
