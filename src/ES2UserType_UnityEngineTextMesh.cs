using UnityEngine;

public class ES2UserType_UnityEngineTextMesh : ES2Type
{

	public ES2UserType_UnityEngineTextMesh() : base(typeof(TextMesh)){}

	public override void Write(object obj, ES2Writer writer)
	{
		TextMesh component = (TextMesh)obj;
		// The font is kept by name and loaded back from Resources; no font is saved as an empty name.
		writer.Write<int>(1);
 		writer.Write<string>(component.text);
 		writer.Write<Color>(component.color);
 		writer.Write<string>(component.font == null ? "" : component.font.name);
 	}

	public override object Read(ES2Reader reader)
	{
		TextMesh component = ES2Type.GetOrCreate<TextMesh>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		TextMesh component = (TextMesh)c;
		int version = reader.Read<int>();
 		component.text = reader.Read<string>();
 		component.color = reader.Read<Color>();
 		string fontName = reader.Read<string>();
 		if(fontName != "")
 		{
 			component.font = Resources.Load(fontName, typeof(Font)) as Font;
 		}
	}
}
