/*
 * Loads an image file into a mipmapped texture, returns null when the file is missing, and wraps
 * the texture in a centre-pivoted sprite.
 */
using System.IO;
using UnityEngine;

public class ImageFileHelper : MonoBehaviour
{
	public static Texture2D ImportTexture(string filePath)
	{
		Texture2D tex = null;
		
		if (File.Exists(filePath))
		{
			var fileData = File.ReadAllBytes(filePath);
			tex = new Texture2D(2, 2, TextureFormat.ARGB32, true);
			tex.Apply(true, false);
			// LoadImage resizes the 2×2 placeholder to the image's size.
			tex.LoadImage(fileData);
		}

		return tex;
	}

	public static Sprite GetSprite(string filePath)
	{
		var tex = ImportTexture(filePath);
		
		if (tex == null)
		{
			return null;
		}
		
		return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
	}
}
