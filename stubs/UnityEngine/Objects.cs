// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): hierarchy, components, activation and Unity's messages found by name,
// written from how the project calls them. The player loop that drives it is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId = 1;
		[NonSerialized] internal bool m_Destroyed;
		[NonSerialized] readonly int m_Id = s_NextId++;
		[NonSerialized] string m_Name = "";

		public virtual string name { get => m_Name; set => m_Name = value; }
		public int GetInstanceID() => m_Id;

		static bool IsNull(Object o) => (object)o == null || o.m_Destroyed;
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object other ? this == other : (o == null && m_Destroyed);
		public override int GetHashCode() => m_Id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj, float t = 0f) => Player.ScheduleDestroy(obj, t);
		public static void DestroyImmediate(Object obj) => Player.DestroyNow(obj);

		public static T Instantiate<T>(T original) where T : Object => (T)Player.Clone(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Player.Clone(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Player.Clone(original, parent, worldPositionStays, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Player.Clone(original, null, false, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Player.Clone(original, parent, false, position, rotation);
		public static Object Instantiate(Object original) => Player.Clone(original, null, false, null, null);
		public static Object Instantiate(Object original, Transform parent) => Player.Clone(original, parent, false, null, null);

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Player.AllSceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	/// <summary>
	/// Only RequireReceiver is defined in this stub; Unity also defines DontRequireReceiver.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver = 0 }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal SceneData m_Scene;
		[NonSerialized] internal bool m_IsAsset, m_Dying;
		[NonSerialized] bool m_Active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_IsAsset = Player.BuildingAsset;
			Attach(new Transform());
			if (!m_IsAsset) MoveToScene(Player.CreationScene);
			foreach (Type t in components) AddComponent(t);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			if (c is Transform t)
			{
				if (m_Transform != null)
				{
					t.CopyFrom(m_Transform);
					m_Components[0] = t;
				}
				else m_Components.Insert(0, t);
				m_Transform = t;
			}
			else m_Components.Add(c);
			if (c is MonoBehaviour mb) Player.Register(mb);
		}

		internal void MoveToScene(SceneData scene)
		{
			m_Scene?.roots.Remove(this);
			m_Scene = scene;
			if (scene != null && m_Transform.parent == null && !scene.roots.Contains(this)) scene.roots.Add(this);
			foreach (Transform child in m_Transform) child.gameObject.MoveToScene(scene);
			if (scene != null && m_Transform.parent != null) scene.roots.Remove(this);
		}

		public Transform transform => m_Transform;
		public GameObject gameObject => this;
		public Scene scene => new Scene(m_Scene);
		public bool activeSelf => m_Active;
		public bool activeInHierarchy => !m_Destroyed && m_Active && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			m_Active = value;
			Player.Sync(this);
		}

		/// <summary>
		/// In this stub a tag that is not defined just compares unequal, unlike Unity, which logs
		/// an error for an undefined tag.
		/// </summary>
		public bool CompareTag(string t) => tag == t;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform) && m_Transform != null) return m_Transform;
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			foreach (var req in type.GetCustomAttributes<RequireComponent>(true))
				foreach (Type rt in req.types) if (rt != null && GetComponent(rt) == null) AddComponent(rt);
			Player.Sync(this);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_Destroyed);
		public Component GetComponent(string type) => m_Components.FirstOrDefault(c => c.GetType().Name == type && !c.m_Destroyed);
		public T[] GetComponents<T>() => m_Components.Where(c => c is T && !c.m_Destroyed).Cast<T>().ToArray();
		public Component[] GetComponents(Type type) => m_Components.Where(c => type.IsInstanceOfType(c) && !c.m_Destroyed).ToArray();

		public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			Collect(this, type, includeInactive, list);
			return list.ToArray();
		}
		static void Collect(GameObject go, Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents(type));
			foreach (Transform child in go.m_Transform) Collect(child.gameObject, type, includeInactive, list);
		}
		/// <summary>
		/// This stub also returns components on inactive objects in the parent chain, unlike
		/// Unity's GetComponentInParent without includeInactive, which returns only components on
		/// active objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>
		/// The options argument is ignored in this stub, so nothing is logged when no component has
		/// the method, unlike Unity, where RequireReceiver logs an error in that case.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb) Player.Call(mb, methodName, value);
		}

		public static GameObject Find(string name) => Player.Find(name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Player.AllSceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;
		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject?.m_Transform;
		public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }
		public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public Component GetComponent(string type) => m_GameObject.GetComponent(type);
		public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => m_GameObject.GetComponentsInChildren(type, includeInactive);
		public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool m_Enabled = true;
		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				OnEnabledChanged();
			}
		}
		internal virtual void OnEnabledChanged() { }
		public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Live, m_Started;
		[NonSerialized] internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		[NonSerialized] internal readonly List<Player.Invocation> m_Invokes = new List<Player.Invocation>();

		internal override void OnEnabledChanged() => Player.Sync(this);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			m_Coroutines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Player.Call(this, methodName, null));
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; m_Coroutines.Remove(routine); } }
		public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) StopCoroutine(c); }

		public void Invoke(string methodName, float time) => m_Invokes.Add(new Player.Invocation(methodName, Time.time + time, -1f));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => m_Invokes.Add(new Player.Invocation(methodName, Time.time + time, repeatRate));
		public void CancelInvoke() => m_Invokes.Clear();
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal virtual void CopyFrom(Transform t)
		{
			localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
			m_Parent = t.m_Parent;
			m_Children.AddRange(t.m_Children);
			foreach (Transform c in m_Children) c.m_Parent = this;
			if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(t)] = this;
		}

		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_Parent) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			m_Parent?.m_Children.Remove(this);
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
				gameObject.MoveToScene(p.gameObject.m_Scene);
				gameObject.m_IsAsset = p.gameObject.m_IsAsset;
			}
			else gameObject.MoveToScene(gameObject.m_Scene ?? Player.CreationScene);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Player.Sync(gameObject);
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public int childCount => m_Children.Count;
		public Transform GetChild(int index) => m_Children[index];
		public void SetSiblingIndex(int index)
		{
			if (m_Parent == null) return;
			m_Parent.m_Children.Remove(this);
			m_Parent.m_Children.Insert(Math.Max(0, Math.Min(index, m_Parent.m_Children.Count)), this);
		}
		public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				t = t.m_Children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return m_Parent == null ? local : m_Parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = m_Parent == null ? world : m_Parent.InverseTransformPoint(world);
			Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public Vector3 position
		{
			get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
			set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}
		public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Translate(Vector3 t, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? TransformDirection(t) : t;
	}

	/// <summary>
	/// Only Self is named in this stub; Unity also defines World as 0. Here any value other than
	/// Self, 0 included, takes the world-space branch in Rotate and Translate.
	/// </summary>
	public enum Space { Self = 1 }

	public class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);
		internal override void CopyFrom(Transform t)
		{
			base.CopyFrom(t);
			if (t is RectTransform r) { anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta; }
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type[] types;
		public RequireComponent(Type t) { types = new[] { t }; }
	}
}
