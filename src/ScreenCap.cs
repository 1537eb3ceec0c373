/*
 * Renders every camera into an offscreen texture, crops it to its centre and saves the result as a
 * PNG file. For menu previews the image is scaled down to a fifth on Android.
 */
using UnityEngine;

public class ScreenCap : MonoBehaviour {
	
	static Texture2D ReadPixels() 
	{
		Texture2D tex = new Texture2D( Screen.width, Screen.height, TextureFormat.RGB24, false);
		
		tex.ReadPixels( new Rect( 0 , 0 , Screen.width, Screen.height), 0, 0 );
		return tex;
	}
	
	
	static Texture2D RenderToTexture(float CropAmount=1.0f) 
	{
		// CropAmount keeps that fraction of each side. At 0.81 on 1920x1080 this gives 1555x874,
		// offset by 182,103.
		int newWidth  = (int)(Screen.width * CropAmount);
		int newHeight = (int)(Screen.height * CropAmount);
		int x = (Screen.width - newWidth)/2;
		int y = (Screen.height - newHeight)/2;
		
		RenderTexture rt = new RenderTexture (Screen.width, Screen.height, 24);
		Texture2D tex = new Texture2D(newWidth, newHeight, TextureFormat.RGB24, false);
		
		foreach (Camera cam in Camera.allCameras)
		{
			cam.targetTexture = rt;
			cam.Render();
			// The target is cleared again so each camera goes back to drawing on screen.
			cam.targetTexture = null;
		}
		
		RenderTexture.active = rt;
		tex.ReadPixels (new Rect(x, y, newWidth, newHeight), 0, 0);
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		
		return tex;
	}
	
	public static void CaptureScreen(string filePath, float scale=1.0f) 
	{
		Texture2D tex = RenderToTexture(.81f);
		
		// Scale the image?
		TextureScale.Bilinear(tex, (int)(tex.width * scale), (int)(tex.height * scale) );
		
		byte[] bytes = tex.EncodeToPNG();
		Destroy(tex);
		// The texture is destroyed before writing because only the encoded bytes are needed.
		System.IO.File.WriteAllBytes(filePath, bytes);
	}
	
	public static void CaptureScreenForMenu(string filePath)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			CaptureScreen(filePath, .2f);
		}
		else
		{
			CaptureScreen(filePath);
		}
	}
}
