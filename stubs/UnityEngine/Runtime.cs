// Stand-in for the Unity engine's runtime services (Application, Debug, Time, Screen, Input, SystemInfo,
// Resources, Physics and colliders, attributes), written from how the project calls them. The
// members marked "stand-in" are set by the host and tests, as the player and the device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum LogType { Error = 0, Log = 3, Exception = 4 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Application
	{
		/// <summary>stand-in: the host's --data folder.</summary>
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "DashPanelData");
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
		/// <summary>
		/// Always LinuxPlayer, whatever machine runs the host.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;
		public static string identifier => "com.dashpanel.app";
		public static int targetFrameRate = -1;
		public static bool isQuitting { get; internal set; }
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
		/// <summary>
		/// Only sets isQuitting and nothing stops, unlike Unity, where the player exits.
		/// </summary>
		public static void Quit() => isQuitting = true;
	}

	public static class Debug
	{
		/// <summary>stand-in: where the player log goes (errors and exceptions by default).</summary>
		public static TextWriter Output = Console.Error;
		public static bool Verbose;

		static void Write(string message, string stack, LogType type)
		{
			// Plain logs reach Output only when Verbose is set, while Unity writes every message
			// to the player log.
			if (Verbose || type == LogType.Error || type == LogType.Exception) Output?.WriteLine(type + ": " + message);
			Application.Raise(message, stack, type);
		}
		public static void Log(object message) => Write(message?.ToString() ?? "Null", Environment.StackTrace, LogType.Log);
		public static void LogError(object message) => Write(message?.ToString() ?? "Null", Environment.StackTrace, LogType.Error);
		public static void LogException(Exception e) => Write(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
		internal static void Reset() { deltaTime = 0; time = 0; frameCount = 0; }
	}

	public static class Screen
	{
		/// <summary>stand-in: a phone's landscape screen.</summary>
		public static int width = 1920, height = 1080;
		public static float dpi = 400f;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static string deviceModel => "DashPanel host";
	}

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }
	public enum TouchPhase { Began = 0 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<int> s_MouseUp = new HashSet<int>();
		static Touch[] s_Touches = new Touch[0];
		public static Vector3 mousePosition { get; private set; }

		/// <summary>stand-in: the key goes down for the coming frame.</summary>
		public static void PressKey(KeyCode key) => s_Down.Add(key);
		/// <summary>stand-in: a click released at a screen point for the coming frame.</summary>
		public static void Click(Vector2 screenPos) { mousePosition = screenPos; s_MouseUp.Add(0); }
		internal static void EndFrame() { s_Down.Clear(); s_MouseUp.Clear(); s_Touches = new Touch[0]; }
		internal static void Reset() => EndFrame();

		public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
		public static bool GetMouseButtonUp(int button) => s_MouseUp.Contains(button);
		public static int touchCount => s_Touches.Length;
		public static Touch[] touches => s_Touches;
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; }
		public TextAsset(byte[] bytes) { this.bytes = bytes; }
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		/// <summary>stand-in: the folder the build copies src/Resources to.</summary>
		public static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> s_Art = new Dictionary<string, Object>();

		/// <summary>stand-in: the host registers the prefabs a scene would ship with.</summary>
		public static void Register(string path, Object asset) => s_Registered[path] = asset;
		internal static void Reset() { s_Registered.Clear(); s_Art.Clear(); }

		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type type)
		{
			if (s_Registered.TryGetValue(path, out Object registered) && type.IsInstanceOfType(registered)) return registered;
			string file = Path.Combine(Folder, path + ".bytes");
			// Only a .bytes file is read as a TextAsset, while Unity also takes .txt and other
			// text extensions.
			if ((type == typeof(TextAsset) || type == typeof(Object)) && File.Exists(file))
				return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			if (type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset) || type.IsAbstract) return null;
			// Art that is not in this repository: a blank placeholder named after the path, one a path and
			// type, as an asset is loaded once (a shared material's colour reaches all its users).
			if (s_Art.TryGetValue(type.FullName + ":" + path, out Object art)) return art;
			art = (Object)Activator.CreateInstance(type, true);
			art.name = Path.GetFileName(path);
			return s_Art[type.FullName + ":" + path] = art;
		}
		/// <summary>
		/// Returns only registered assets whose key begins with path as plain text, not the files
		/// of a Resources folder as Unity does.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object => s_Registered.Where(p => p.Key.StartsWith(path)).Select(p => p.Value).OfType<T>().ToArray();
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider?.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}

		/// <summary>Tests the ray against every enabled box collider's world bounds, nearest first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
		{
			var hits = new List<RaycastHit>();
			// Only box colliders are hit and sphere, capsule and mesh colliders never are; Unity's
			// RaycastAll also tests those and gives its hits in no set order.
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled) continue;
				if (box.bounds.IntersectRay(ray, out float d) && d <= maxDistance)
					hits.Add(new RaycastHit { collider = box, distance = d, point = ray.GetPoint(d) });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				Vector3 e = size * 0.5f;
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}
	}

	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1; }
	public class MeshCollider : Collider { public Mesh sharedMesh; }
	/// <summary>
	/// Derives from Collider here, while Unity's PolygonCollider2D is a Collider2D.
	/// </summary>
	public class PolygonCollider2D : Collider { public Vector2[] points = new Vector2[0]; }

	public struct BoneWeight { public float weight0, weight1, weight2, weight3; public int boneIndex0, boneIndex1, boneIndex2, boneIndex3; }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
