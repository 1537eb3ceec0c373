// Stand-in for TextMesh Pro (TMPro): the TextMeshPro text component, its font asset and alignment,
// as the project calls them. Plain state holders that draw nothing; renderedWidth is estimated
// from the text and font size.
using System;
using UnityEngine;

namespace TMPro
{
	public enum TextAlignmentOptions { Left = 0, Center = 1, Right = 2 }

	/// <summary>Fonts come from Resources.Load as blank placeholders named after their path.</summary>
	public class TMP_FontAsset : UnityEngine.Object
	{
		[NonSerialized] Material m_Material;
		public Material material
		{
			get => m_Material ?? (m_Material = new Material((Shader)null) { name = name + " Material" });
			set => m_Material = value;
		}
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMeshPro : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
		public TMP_FontAsset font;
		public Material fontMaterial;
		public float fontSize = 36f;
		public TextAlignmentOptions alignment = TextAlignmentOptions.Left;

		/// <summary>Width of the longest line in local units: about 0.055 of the font size a character.</summary>
		public float renderedWidth
		{
			get
			{
				int longest = 0;
				foreach (string line in (text ?? "").Split('\n')) longest = Math.Max(longest, line.TrimEnd('\r').Length);
				return longest * fontSize * 0.055f;
			}
		}

		public void ForceMeshUpdate() { }
	}
}
