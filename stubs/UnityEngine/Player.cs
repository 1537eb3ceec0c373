// Stand-in for the Unity player: the frame loop (Start, Update, FixedUpdate, LateUpdate, coroutines,
// Invoke, deferred Destroy), Instantiate's cloning, scene loading and the lookups the engine does.
// Player is the stand-in-only entry point that the host calls; nothing in the project calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Player
	{
		internal sealed class Invocation
		{
			public readonly string method;
			public float due;
			public readonly float repeat;
			public Invocation(string method, float due, float repeat) { this.method = method; this.due = due; this.repeat = repeat; }
		}

		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		static int s_Suspend, s_Asset;
		internal static SceneData DontDestroyScene = new SceneData("DontDestroyOnLoad");
		internal static SceneData LoadingScene;
		public static bool HasQuit { get; private set; }

		internal static bool BuildingAsset => s_Asset > 0;
		/// <summary>True while the host builds a scene or a prefab.</summary>
		public static bool Building => s_Suspend > 0 || s_Asset > 0;
		internal static SceneData CreationScene => LoadingScene ?? SceneManager.s_Active;

		/// <summary>Starts an empty world with one base scene of the given name.</summary>
		public static void Reset(string baseScene)
		{
			DestroyTrees(AllSceneObjects().Where(g => g.transform.parent == null).ToArray());
			s_Behaviours = new List<MonoBehaviour>();
			s_DestroyQueue = new List<KeyValuePair<Object, float>>();
			s_Suspend = 0; s_Asset = 0; HasQuit = false;
			DontDestroyScene = new SceneData("DontDestroyOnLoad");
			SceneManager.Reset(new SceneData(baseScene));
			Resources.Reset();
			Input.Reset();
			Time.Reset();
			Application.isQuitting = false;
		}

		/// <summary>Runs build with Awake/OnEnable held back, as a scene's objects are all in place before
		/// their first message; then wakes what it built.</summary>
		public static void Build(Action build)
		{
			s_Suspend++;
			try { build(); }
			finally { s_Suspend--; }
			if (s_Suspend == 0) foreach (GameObject go in AllSceneObjects().ToArray()) SyncOne(go);
		}

		/// <summary>Builds a prefab: an object outside every scene that never runs, only cloned.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			s_Asset++;
			try { return build(); }
			finally { s_Asset--; }
		}

		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			SceneManager.ProcessPending();
			MonoBehaviour[] list = s_Behaviours.ToArray();
			foreach (MonoBehaviour b in list)
			{
				if (b.m_Live && !b.m_Started)
				{
					b.m_Started = true;
					if (Call(b, "Start", null) is IEnumerator routine && b.m_Live) b.StartCoroutine(routine);
				}
			}
			// In this stub FixedUpdate runs exactly once per Frame call, whatever deltaTime is.
			// Unity instead runs it zero or more times per frame to keep a fixed timestep.
			foreach (MonoBehaviour b in list) if (b.m_Live) Call(b, "FixedUpdate", null);
			foreach (MonoBehaviour b in list) if (b.m_Live && b.m_Started) Call(b, "Update", null);
			foreach (MonoBehaviour b in list)
			{
				if (b.m_Destroyed) continue;
				foreach (Invocation inv in b.m_Invokes.ToArray())
				{
					if (inv.due > Time.time + 1e-5f || !b.m_Invokes.Contains(inv)) continue;
					if (inv.repeat < 0f) b.m_Invokes.Remove(inv);
					else inv.due += Math.Max(inv.repeat, 1e-4f);
					Call(b, inv.method, null);
				}
				foreach (Coroutine co in b.m_Coroutines.ToArray()) co.Step();
			}
			foreach (MonoBehaviour b in list) if (b.m_Live && b.m_Started) Call(b, "LateUpdate", null);
			foreach (var item in s_DestroyQueue.ToArray())
			{
				if (item.Value > Time.time + 1e-5f) continue;
				s_DestroyQueue.Remove(item);
				DestroyNow(item.Key);
			}
			Input.EndFrame();
		}

		/// <summary>What the player does on quitting: OnApplicationQuit to every behaviour.</summary>
		public static void Quit()
		{
			if (HasQuit) return;
			HasQuit = true;
			foreach (MonoBehaviour b in s_Behaviours.ToArray()) if (!b.m_Destroyed) Call(b, "OnApplicationQuit", null);
		}

		internal static void Register(MonoBehaviour b) => s_Behaviours.Add(b);

		internal static IEnumerable<GameObject> AllSceneObjects()
		{
			foreach (SceneData s in SceneManager.s_Loaded.Append(DontDestroyScene).ToArray())
				foreach (GameObject root in s.roots.ToArray())
					foreach (GameObject go in Walk(root)) yield return go;
		}

		static IEnumerable<GameObject> Walk(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform) foreach (GameObject g in Walk(c.gameObject)) yield return g;
		}

		internal static GameObject Find(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in AllSceneObjects())
			{
				if (go.name != parts[0] || (rooted && go.transform.parent != null)) continue;
				Transform t = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		// ---- activation and messages ----

		internal static void Sync(GameObject go)
		{
			if (s_Suspend > 0 || go.m_IsAsset) return;
			foreach (GameObject g in Walk(go).ToArray()) SyncOne(g);
		}

		static void SyncOne(GameObject g)
		{
			foreach (Component c in g.m_Components.ToArray()) if (c is MonoBehaviour mb) Sync(mb);
		}

		internal static void Sync(MonoBehaviour b)
		{
			if (s_Suspend > 0 || b.m_Destroyed || b.m_GameObject == null || b.m_GameObject.m_IsAsset || b.m_GameObject.m_Dying) return;
			bool active = b.m_GameObject.activeInHierarchy;
			if (active && !b.m_Awoken)
			{
				b.m_Awoken = true;
				Call(b, "Awake", null);
				active = b.m_GameObject.activeInHierarchy;
			}
			bool want = active && b.m_Enabled && !b.m_Destroyed;
			if (want != b.m_Live && b.m_Awoken)
			{
				b.m_Live = want;
				Call(b, want ? "OnEnable" : "OnDisable", null);
			}
			if (!active) b.StopAllCoroutines();
		}

		/// <summary>Calls a message by name, private or public, on the script's own class or its bases.
		/// An exception is logged, as the engine does, and the frame goes on.</summary>
		public static object Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) };
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue((type, name), out MethodInfo found)) return found;
				MethodInfo m = null;
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				s_Methods[(type, name)] = m;
				return m;
			}
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if ((object)obj != null) s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			if (obj is GameObject go) DestroyTrees(new[] { go });
			else if (obj is Component comp)
			{
				if (comp is Transform) { DestroyNow(comp.gameObject); return; }
				Disable(comp);
				Retire(comp);
				comp.m_GameObject?.m_Components.Remove(comp);
			}
			else obj.m_Destroyed = true;
		}

		/// <summary>As the engine does: every script in the trees is disabled, then every one destroyed,
		/// and only then are the objects gone, so a script's OnDisable still finds its siblings and the
		/// objects under it; nothing being torn down is enabled again meanwhile.</summary>
		internal static void DestroyTrees(GameObject[] roots)
		{
			GameObject[] tree = roots.Where(r => !r.m_Destroyed).SelectMany(Walk).ToArray();
			foreach (GameObject g in tree) g.m_Dying = true;
			Component[] components = tree.SelectMany(g => g.m_Components).ToArray();
			foreach (Component c in components) Disable(c);
			foreach (Component c in components) Retire(c);
			foreach (GameObject g in roots)
			{
				g.transform.m_Parent?.m_Children.Remove(g.transform);
				g.m_Scene?.roots.Remove(g);
			}
			foreach (GameObject g in tree) g.m_Destroyed = true;
		}

		static void Disable(Component c)
		{
			if (c is MonoBehaviour b && b.m_Live) { b.m_Live = false; Call(b, "OnDisable", null); }
		}

		static void Retire(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (b.m_Awoken) Call(b, "OnDestroy", null);
				b.StopAllCoroutines();
				b.CancelInvoke();
				s_Behaviours.Remove(b);
			}
			c.m_Destroyed = true;
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>();
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, map);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			s_Suspend++;
			GameObject clone;
			try
			{
				clone = CloneTree(source, map);
				foreach (var pair in map.ToArray()) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				clone.name = source.name + "(Clone)";
				if (parent != null) clone.transform.SetParent(parent, worldPositionStays);
				if (position.HasValue) clone.transform.position = position.Value;
				if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			}
			finally { s_Suspend--; }
			Sync(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.m_IsAsset = false;
			if (!src.activeSelf) go.SetActive(false);
			map[src] = go;
			foreach (Component c in src.m_Components)
			{
				Component copy = c is Transform && !(c is RectTransform) ? go.transform : (Component)Activator.CreateInstance(c.GetType(), true);
				if (copy != go.transform || c is RectTransform) go.Attach(copy);
				if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
				map[c] = copy;
			}
			foreach (Transform child in src.transform)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParent(go.transform, false);
			}
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool stub = t.Assembly == typeof(Player).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!stub && ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || !Serializable(f.FieldType))) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsValueType || t.IsSerializable;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object m) ? m : o;
				case Delegate d: return d.Target is Object t && map.TryGetValue(t, out Object to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d;
				case string _: return v;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(Remap(a.GetValue(i), map), i);
					return arr;
				case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var copy = (IList)Activator.CreateInstance(v.GetType());
					foreach (object item in list) copy.Add(Remap(item, map));
					return copy;
			}
			Type type = v.GetType();
			if (type.IsValueType || !type.IsSerializable || v is Type) return v;
			object clone = RuntimeHelpers.GetUninitializedObject(type);
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(clone, f.IsNotSerialized ? null : Remap(f.GetValue(v), map));
			return clone;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour m_Owner;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		object m_Waiting;
		float m_ResumeAt;
		int m_LastFrame = -1;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			if (routine != null) m_Stack.Push(routine); else done = true;
		}

		bool Ready()
		{
			switch (m_Waiting)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time + 1e-5f >= m_ResumeAt;
				case AsyncOperation op: return op.isDone;
				case Coroutine co: return co.done;
				case CustomYieldInstruction cy: return !cy.keepWaiting;
				default: return true;
			}
		}

		internal void Step()
		{
			if (done || m_LastFrame == Time.frameCount || !Ready()) return;
			m_LastFrame = Time.frameCount;
			while (true)
			{
				IEnumerator top = m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Finish(); return; }
				if (!more)
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0) { Finish(); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { m_Stack.Push(nested); continue; }
				m_Waiting = current;
				if (current is WaitForSeconds w) m_ResumeAt = Time.time + w.m_Seconds;
				return;
			}
		}

		void Finish()
		{
			done = true;
			m_Owner.m_Coroutines.Remove(this);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// In this stub a handler added after Complete has run is never called. Unity calls a
		/// handler registered on an already finished operation at once.
		/// </summary>
		public event Action<AsyncOperation> completed;
		internal void Complete() { isDone = true; completed?.Invoke(this); }
	}
}

namespace UnityEngine.SceneManagement
{
	internal sealed class SceneData
	{
		static int s_Next = 1;
		public readonly string name;
		public readonly int handle = s_Next++;
		public readonly List<GameObject> roots = new List<GameObject>();
		public bool loaded = true;
		public SceneData(string name) { this.name = name; }
	}

	public struct Scene
	{
		internal readonly SceneData m_Data;
		internal Scene(SceneData data) { m_Data = data; }
		public string name => m_Data?.name;
		public int handle => m_Data?.handle ?? 0;
		public bool isLoaded => m_Data != null && m_Data.loaded;
		public bool IsValid() => m_Data != null;
		public GameObject[] GetRootGameObjects() => m_Data?.roots.ToArray() ?? new GameObject[0];
		public static bool operator ==(Scene a, Scene b) => a.m_Data == b.m_Data;
		public static bool operator !=(Scene a, Scene b) => a.m_Data != b.m_Data;
		public override bool Equals(object o) => o is Scene s && s == this;
		public override int GetHashCode() => handle;
	}

	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public static class SceneManager
	{
		internal static List<SceneData> s_Loaded = new List<SceneData>();
		internal static SceneData s_Active;
		static List<Action> s_Pending = new List<Action>();

		public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static event UnityEngine.Events.UnityAction<Scene> sceneUnloaded;

		internal static void Reset(SceneData baseScene)
		{
			s_Loaded = new List<SceneData> { baseScene };
			s_Active = baseScene;
			s_Pending = new List<Action>();
		}

		public static int sceneCount => s_Loaded.Count;
		public static Scene GetSceneAt(int index) => new Scene(s_Loaded[index]);
		public static Scene GetSceneByName(string name) => new Scene(s_Loaded.FirstOrDefault(s => s.name == name));

		public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(name, mode);
		public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode = LoadSceneMode.Single)
		{
			var op = new AsyncOperation();
			s_Pending.Add(() =>
			{
				if (mode == LoadSceneMode.Single) foreach (SceneData s in s_Loaded.ToArray()) Unload(s);
				var data = new SceneData(name);
				s_Loaded.Add(data);
				if (mode == LoadSceneMode.Single) s_Active = data;
				Player.LoadingScene = data;
				try { Player.Build(() => sceneLoaded?.Invoke(new Scene(data), mode)); }
				finally { Player.LoadingScene = null; }
				op.Complete();
			});
			return op;
		}

		public static AsyncOperation UnloadSceneAsync(string name) => UnloadSceneAsync(GetSceneByName(name));
		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			var op = new AsyncOperation();
			s_Pending.Add(() => { if (scene.m_Data != null) Unload(scene.m_Data); op.Complete(); });
			return op;
		}

		static void Unload(SceneData s)
		{
			Player.DestroyTrees(s.roots.ToArray());
			s.loaded = false;
			s_Loaded.Remove(s);
			if (s_Active == s) s_Active = s_Loaded.FirstOrDefault();
			sceneUnloaded?.Invoke(new Scene(s));
		}

		internal static void ProcessPending()
		{
			Action[] pending = s_Pending.ToArray();
			s_Pending.Clear();
			foreach (Action a in pending) a();
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
