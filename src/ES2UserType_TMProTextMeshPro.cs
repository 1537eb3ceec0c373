using UnityEngine;
using TMPro;

public class ES2UserType_TMProTextMeshPro : ES2Type
{

	public ES2UserType_TMProTextMeshPro() : base(typeof(TextMeshPro)){}

	public override void Write(object obj, ES2Writer writer)
	{
		TextMeshPro component = (TextMeshPro)obj;
		// The font is kept by name and loaded back from Resources; no font is saved as an empty name.
		writer.Write<int>(1);
 		writer.Write<string>(component.text);
 		writer.Write<Color>(component.color);
 		writer.Write<string>(component.font == null ? "" : component.font.name);
 		writer.Write<TextAlignmentOptions>(component.alignment);
 	}

	public override object Read(ES2Reader reader)
	{
		TextMeshPro component = ES2Type.GetOrCreate<TextMeshPro>();
		Read(reader, component);
		return component;
	}

	public override void Read(ES2Reader reader, object c)
	{
		TextMeshPro component = (TextMeshPro)c;
		int version = reader.Read<int>();
 		component.text = reader.Read<string>();
 		component.color = reader.Read<Color>();
 		string fontName = reader.Read<string>();
 		if(fontName != "")
 		{
 			// As UpdateTextData.SetFont does, the material follows the font.
 			component.font = Resources.Load(fontName, typeof(TMP_FontAsset)) as TMP_FontAsset;
 			component.fontMaterial = component.font.material;
 		}
 		component.alignment = reader.Read<TextAlignmentOptions>();
	}
}
