// Stand-in for the TextureScale helper script commonly added to Unity projects: resizes a
// Texture2D in place, sampling the old pixels bilinearly.
using UnityEngine;

public static class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		var pixels = new Color[newWidth * newHeight];
		for (int y = 0; y < newHeight; y++)
			for (int x = 0; x < newWidth; x++)
				pixels[y * newWidth + x] = tex.GetPixelBilinear((x + 0.5f) / newWidth, (y + 0.5f) / newHeight);
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(pixels);
		tex.Apply();
	}
}
