// Stand-in for the Unity engine's rendering types (Renderer, Material, Shader, Texture2D, Sprite, Mesh,
// LineRenderer, Camera, GL, Light, TextMesh, Canvas, ...): they hold the state the project sets and
// draw nothing. Texture2D keeps real pixels, reads a PNG/JPEG file's size and writes real PNG files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// Always returns a new shader carrying the given name, even for a name no shader has; Unity
	/// returns null for an unknown shader.
	/// </summary>
	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = Vector2.one, mainTextureOffset = Vector2.zero;
		public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
		/// <summary>
		/// Copies only the shader, colour, main texture and name, so mainTextureScale and
		/// mainTextureOffset fall back to their defaults, whereas Unity's copy keeps every
		/// property.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name; }
		Material() { }
		/// <summary>
		/// Only "_Color" is kept and any other property name is ignored, where Unity stores it on
		/// the material.
		/// </summary>
		public void SetColor(string property, Color c) { if (property == "_Color") color = c; }
		public bool SetPass(int pass) => true;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material
		{
			// Like the engine, reading material gives this renderer its own copy of the shared one, or of
			// one assigned to it.
			get { if (!m_OwnMaterial) { sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null); m_OwnMaterial = true; } return sharedMaterial; }
			set { sharedMaterial = value; m_OwnMaterial = false; }
		}
		[NonSerialized] bool m_OwnMaterial;
		// Materials after the first (a mesh with several parts); each renderer gets its own copies too.
		Material[] m_More = new Material[0];
		[NonSerialized] bool m_OwnMore;
		public Material[] materials
		{
			get
			{
				Material first = material;
				if (!m_OwnMore) { m_More = Array.ConvertAll(m_More, m => m != null ? new Material(m) : new Material((Shader)null)); m_OwnMore = true; }
				return Prepend(first, m_More);
			}
			set { if (value.Length > 0) material = value[0]; m_More = value.Length > 1 ? value[1..] : new Material[0]; m_OwnMore = false; }
		}
		public Material[] sharedMaterials { get => Prepend(sharedMaterial, m_More); set { if (value.Length > 0) sharedMaterial = value[0]; m_More = value.Length > 1 ? value[1..] : new Material[0]; } }
		static Material[] Prepend(Material first, Material[] more) { var all = new Material[more.Length + 1]; all[0] = first; more.CopyTo(all, 1); return all; }
		/// <summary>
		/// A box at the transform's position sized by its lossy scale, not the world bounds of the
		/// drawn geometry as in Unity.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}

	public class MeshRenderer : Renderer { }
	public class MeshFilter : Component { public Mesh mesh = new Mesh(); }

	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[2];
		public float startWidth = 1f, endWidth = 1f;
		public Color startColor = Color.white, endColor = Color.white;
		public int numCapVertices, numCornerVertices;
		public int positionCount { get => m_Positions.Length; set => Array.Resize(ref m_Positions, value); }
		public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
		public Vector3 GetPosition(int index) => m_Positions[index];
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5, DXT5 = 12 }
	public enum FilterMode { Bilinear = 1, Trilinear = 2 }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public TextureFormat format;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.format = format;
			Resize(width, height);
		}
		public Texture2D() : this(2, 2) { }

		public override int width { get; set; }
		public override int height { get; set; }

		public bool Resize(int w, int h)
		{
			width = w; height = h;
			m_Pixels = new Color[w * h];
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
			return true;
		}
		public Color[] GetPixels() => (Color[])m_Pixels.Clone();
		public void SetPixels(Color[] colors) { if (colors.Length == m_Pixels.Length) m_Pixels = (Color[])colors.Clone(); }
		/// <summary>
		/// Out-of-range coordinates always clamp to the edge, while Unity clamps or repeats them by
		/// the texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) => m_Pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = c; }
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0;
			Color top = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
			Color bottom = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
			return Color.Lerp(bottom, top, fy);
		}
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }

		/// <summary>Copies from the screen, which this stand-in never draws: the area reads as black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
		}

		/// <summary>Takes a PNG or JPEG file's size from its header; the pixels are not decoded.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				Resize(BigEndian(data, 16), BigEndian(data, 20));
				return true;
			}
			if (data[0] == 0xFF && data[1] == 0xD8)
			{
				for (int i = 2; i + 9 < data.Length;)
				{
					if (data[i] != 0xFF) return false;
					byte marker = data[i + 1];
					int len = (data[i + 2] << 8) | data[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]);
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
		static int BigEndian(byte[] d, int o) => (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3];

		/// <summary>A real PNG file of the pixels (8-bit RGBA, rows top first).</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color32 c = m_Pixels[y * width + x];
					raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			var ihdr = new MemoryStream();
			WriteBE(ihdr, width); WriteBE(ihdr, height);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", ihdr.ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void WriteBE(Stream s, int v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteBE(s, data.Length);
			byte[] body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteBE(s, (int)~crc);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			// pixelsPerUnit is ignored, so unlike in Unity the sprite carries no world size.
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name ?? "" };
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Bounds bounds;
		/// <summary>
		/// Fills the normals with zero vectors instead of computing them from the triangles as
		/// Unity does.
		/// </summary>
		public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public RenderTexture targetTexture;
		/// <summary>
		/// Falls back to the first enabled camera when none is tagged MainCamera, and does not
		/// check that the tagged one is enabled; Unity returns null when there is no enabled tagged
		/// camera.
		/// </summary>
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>() ?? System.Linq.Enumerable.FirstOrDefault(allCameras);
		public static Camera[] allCameras => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(FindObjectsOfType<Camera>(), c => c.enabled));
		public float aspect => (float)Screen.width / Screen.height;
		/// <summary>
		/// Does nothing, so no image reaches targetTexture.
		/// </summary>
		public void Render() { }

		/// <summary>Orthographic camera looking down +z: screen pixels map onto the view rectangle.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * aspect;
			Vector3 local = new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
			return transform.TransformPoint(new Vector3(local.x / transform.lossyScale.x, local.y / transform.lossyScale.y, local.z / transform.lossyScale.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float h = orthographicSize, w = h * aspect;
			return new Vector3((local.x / w + 1f) / 2f * Screen.width, (local.y / h + 1f) / 2f * Screen.height, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(origin, transform.forward);
		}
	}

	public static class GL
	{
		public const int LINES = 1, TRIANGLES = 4, QUADS = 7, LINE_STRIP = 2;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Color(Color c) { }
		public static void Vertex(Vector3 v) { }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class LensFlare : Behaviour
	{
		public Color color = Color.white;
	}

	public class Font : Object { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
	}

	public class Canvas : Behaviour { }

	public class AudioClip : Object
	{
		public int samples, channels, frequency;
		float[] m_Data = new float[0];
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };
		}
		public bool GetData(float[] data, int offsetSamples) { Array.Copy(m_Data, offsetSamples * channels, data, 0, Math.Min(data.Length, m_Data.Length - offsetSamples * channels)); return true; }
		public bool SetData(float[] data, int offsetSamples) { Array.Copy(data, 0, m_Data, offsetSamples * channels, Math.Min(data.Length, m_Data.Length - offsetSamples * channels)); return true; }
	}
}
