// The host's part of a run: start, frames, the typed commands and what `show` prints. Tests drive
// the program through this class, so they run the code as the program joins it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	public class App
	{
		public const int FramesPerSecond = 30;
		readonly TextWriter m_Out;
		public bool Quitting => Application.isQuitting;

		public App(TextWriter output = null) { m_Out = output ?? TextWriter.Null; }

		/// <summary>A fresh player: static state as at process start, the base scene built and a few
		/// frames run so that Main has asked for and received the MainMenu scene.</summary>
		public void Start(string dataDir)
		{
			StaticState.Restore(typeof(Player).Assembly);
			Application.persistentDataPath = Path.GetFullPath(dataDir);
			StaticState.Restore(typeof(Main).Assembly);
			Player.Reset("Base");
			Directory.CreateDirectory(Application.persistentDataPath);
			Scenes.Attach();
			Widgets.Register();
			Player.Build(Scenes.BuildBase);
			Frames(5);
		}

		public void Frames(int count, bool realTime = true)
		{
			for (int i = 0; i < count && !Quitting; i++)
			{
				var started = DateTime.UtcNow;
				Player.Frame(1f / FramesPerSecond);
				int left = 1000 / FramesPerSecond - (int)(DateTime.UtcNow - started).TotalMilliseconds;
				if (realTime && left > 0) Thread.Sleep(left);
			}
		}

		/// <summary>What the end of input does: quit through Main.Quit, as the app's own quit does.</summary>
		public void Quit()
		{
			if (!Quitting && Main.MainRef != null) Main.MainRef.Quit();
			Player.Quit();
			Player.Reset("Base");
		}

		/// <summary>Runs one typed command, then one frame so that its effects show; returns what it printed.</summary>
		public string Run(string line)
		{
			var output = new StringBuilder();
			List<string> words = Split(line);
			if (words.Count == 0) return "";
			string arg(int i) => i < words.Count ? words[i] : throw new ArgumentException("missing argument: " + line);
			switch (words[0])
			{
				case "wait": Frames((int)Math.Round(float.Parse(arg(1), CultureInfo.InvariantCulture) * FramesPerSecond)); return "";
				case "frames": Frames(int.Parse(arg(1))); return "";
				case "call": Call(Find(arg(1)), arg(2), words.Count > 3 ? string.Join(" ", words.Skip(3)) : null); break;
				case "type": Get<InputField>(arg(1)).Type(words.Count > 2 ? string.Join(" ", words.Skip(2)) : ""); break;
				case "pick": Pick(Get<Dropdown>(arg(1)), string.Join(" ", words.Skip(2))); break;
				case "toggle": Get<Toggle>(arg(1)).isOn = arg(2) == "on"; break;
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg(1), true)); break;
				case "tap": Tap(Find(arg(1))); break;
				case "show": Show(words.Count > 1 ? Find(arg(1)) : null, output); break;
				case "log": output.Append(Main.ClientLog); break;
				default: throw new ArgumentException("unknown command: " + words[0]);
			}
			Frames(1);
			m_Out.Write(output.ToString());
			m_Out.Flush();
			return output.ToString();
		}

		static List<string> Split(string line)
		{
			var words = new List<string>();
			var current = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char ch in line)
			{
				if (ch == '"') { quoted = !quoted; any = true; }
				else if (ch == ' ' && !quoted) { if (any) words.Add(current.ToString()); current.Clear(); any = false; }
				else { current.Append(ch); any = true; }
			}
			if (any) words.Add(current.ToString());
			return words;
		}

		public static GameObject Find(string path) => GameObject.Find(path) ?? throw new ArgumentException("no active object at " + path);
		static T Get<T>(string path) where T : Component => Find(path).GetComponent<T>() ?? throw new ArgumentException(path + " has no " + typeof(T).Name);

		/// <summary>What a button or UI event wired in the scene does: the named method of the named
		/// component, with the argument converted to the method's parameter type.</summary>
		static void Call(GameObject go, string target, string argument)
		{
			string[] parts = target.Split('.');
			Component c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == parts[0])
				?? throw new ArgumentException(go.name + " has no " + parts[0]);
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == parts[1] && x.GetParameters().Length == (argument == null ? 0 : 1))
				?? throw new ArgumentException(parts[0] + " has no method " + parts[1]);
			object[] args = argument == null ? null : new[] { Convert(argument, m.GetParameters()[0].ParameterType) };
			try { m.Invoke(m.IsStatic ? null : c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		static object Convert(string s, Type t)
		{
			if (t == typeof(string)) return s;
			if (t.IsEnum) return Enum.Parse(t, s, true);
			if (t == typeof(bool)) return s == "on" || s == "true" || s == "1";
			if (t == typeof(Color)) return (Color)new Color32(HexByte(s, 0), HexByte(s, 2), HexByte(s, 4), s.TrimStart('#').Length > 6 ? HexByte(s, 6) : (byte)255);
			return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}

		/// <summary>A colour typed as RRGGBB or RRGGBBAA, with or without a leading #.</summary>
		static byte HexByte(string s, int at) => byte.Parse(s.TrimStart('#').Substring(at, 2), NumberStyles.HexNumber);

		static void Pick(Dropdown d, string choice)
		{
			int index = d.options.FindIndex(o => o.text == choice);
			d.value = index >= 0 ? index : int.Parse(choice);
		}

		/// <summary>A tap on an object: the tap gestures on it and its parents recognise a tap at its
		/// screen position, and the engine sees a click there.</summary>
		static void Tap(GameObject go)
		{
			Camera cam = Camera.main;
			Vector3 screen = cam != null ? cam.WorldToScreenPoint(go.transform.position) : Vector3.zero;
			Input.Click(screen);
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				foreach (Component c in t.GetComponents<Component>())
				{
					MethodInfo tap = c.GetType().GetMethod("SimulateTap");
					if (tap == null) continue;
					try { tap.Invoke(c, new object[] { (Vector2)screen }); }
					catch (TargetInvocationException e) { Debug.LogException(e.InnerException); } // as a handler's throw is logged
					return;
				}
			}
		}

		// ---- show ----

		static void Show(GameObject root, StringBuilder output)
		{
			if (root != null) { Describe(root, 0, output); return; }
			for (int i = 0; i < SceneManager.sceneCount; i++)
			{
				Scene s = SceneManager.GetSceneAt(i);
				output.AppendLine("scene " + s.name);
				foreach (GameObject go in s.GetRootGameObjects()) Describe(go, 1, output);
			}
		}

		static void Describe(GameObject go, int depth, StringBuilder output)
		{
			if (!go.activeInHierarchy) return;
			output.Append(new string(' ', depth * 2)).Append(go.name);
			foreach (Component c in go.GetComponents<Component>()) output.Append(Details(c));
			output.AppendLine();
			foreach (Transform child in go.transform) Describe(child.gameObject, depth + 1, output);
		}

		static readonly string[] Shown = { "text", "isOn", "value", "color", "sprite" };

		/// <summary>Each component's text, switch, value, colour and sprite; a renderer's material colour;
		/// a drawn line's points (the first eight); a widget's position, scale and rotation.</summary>
		static string Details(Component c)
		{
			var sb = new StringBuilder();
			Type t = c.GetType();
			if (c is Transform tr)
			{
				// A widget's place always; elsewhere a scale or rotation that is not the identity.
				bool widget = tr.GetComponent("WidgetDetails") != null;
				if (widget) sb.Append(" pos=").Append(Fmt(tr.localPosition));
				if (widget || tr.localScale != Vector3.one) sb.Append(" scale=").Append(Fmt(tr.localScale));
				if (widget || tr.localEulerAngles.z != 0) sb.AppendFormat(CultureInfo.InvariantCulture, " rot={0:0.#}", tr.localEulerAngles.z);
				return sb.ToString();
			}
			if (c is Behaviour b && !b.enabled) return " [" + t.Name + " off]";
			foreach (string name in Shown)
			{
				object v = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public)?.GetValue(c)
					?? t.GetField(name, BindingFlags.Instance | BindingFlags.Public)?.GetValue(c);
				if (v == null || (name == "color" && c is Graphic && ((Color)v) == Color.white)) continue;
				string shown = v is Color col ? "#" + Hex(col) : v is string s ? Quote(s) : v is Sprite sp ? Quote(sp.name) : System.Convert.ToString(v, CultureInfo.InvariantCulture);
				if (name == "value" && c is Dropdown d) shown += " " + Quote(d.value < d.options.Count ? d.options[d.value].text : "");
				sb.Append(' ').Append(t.Name).Append('.').Append(name).Append('=').Append(shown);
			}
			Vector3[] points = c is LineRenderer lr ? Enumerable.Range(0, lr.positionCount).Select(lr.GetPosition).ToArray()
				: c is DigitalRuby.FastLineRenderer.FastLineRenderer fl ? fl.Applied.Select(p => p.Start).ToArray()
				: t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(c)).OfType<Vectrosity.VectorLine>().FirstOrDefault()?.drawnPoints;
			if (points?.Length > 0) sb.Append(' ').Append(t.Name).Append(".points=").Append(string.Join(" ", points.Take(8).Select(Fmt))).Append(points.Length > 8 ? " ... (" + points.Length + ")" : "");
			if (c is Renderer r && r.sharedMaterial != null) sb.Append(' ').Append(t.Name).Append(".color=#").Append(Hex(r.sharedMaterial.color));
			if (c is Renderer r2 && !r2.enabled) sb.Append(" [" + t.Name + " off]");
			if (c is Selectable sel && !sel.interactable) sb.Append(" [" + t.Name + " disabled]");
			return sb.ToString();
		}

		/// <summary>A text on one line; a long one is cut to its first 60 characters.</summary>
		static string Quote(string s)
		{
			s = s.Replace("\r", "").Replace("\n", "\\n");
			return "\"" + (s.Length > 60 ? s.Substring(0, 60) + "..." : s) + "\"";
		}

		static string Fmt(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", v.x, v.y, v.z);
		static string Hex(Color c)
		{
			Color32 c32 = c;
			return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", c32.r, c32.g, c32.b, c32.a);
		}
	}
}
