// Stand-in for the game engine (not the engine): objects, components, transforms, the save game and
// the frame loop that the host drives. Only what the game's code and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// This stub also returns inactive objects, unlike Unity, which skips them.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object => Engine.components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// This stub makes an empty, renamed object, unlike Unity, which copies the original's
		/// components and children.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.SetParent(parent);
			return copy;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.Resume(Die(obj, t));

		static IEnumerator Die(Object obj, float t)
		{
			yield return new WaitForSeconds(t);
			obj.destroyed = true;
			var parts = obj is Component c ? new[] { c } : ((GameObject)obj).transform.GetComponentsInChildren().ToArray();
			foreach(var part in parts)
			{
				part.destroyed = true;
				Engine.components.Remove(part);
			}
			(obj as GameObject)?.transform.SetParent(null);
		}
	}

	public class GameObject : Object
	{
		List<Component> parts = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub; Unity gives objects outside a UI a
			// plain Transform.
			transform = AddComponent<RectTransform>();
		}

		/// <summary>
		/// This stub only sets the flag; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
		internal List<Component> GetComponents() => parts;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			parts.Add(c);
			Engine.components.Add(c);
			// Awake waits for the next frame in this stub, unlike Unity, which runs it inside
			// AddComponent.
			Engine.fresh.Add(c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// This stub ignores parent rotation and scale, unlike Unity.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string n) => children.Find(t => t.gameObject.name == n);

		public void SetParent(Transform p)
		{
			// This stub keeps the local position; Unity's SetParent keeps the world position by
			// default.
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		internal IEnumerable<Component> GetComponentsInChildren() => gameObject.GetComponents().Concat(children.SelectMany(t => t.GetComponentsInChildren()));
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public struct Rect
	{
		public float width;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class ColorUtility
	{
		public static bool TryParseHtmlString(string html, out Color color)
		{
			color = new Color(1, 1, 1, 1);
			try
			{
				var v = Convert.FromHexString(html.TrimStart('#').PadRight(8, 'F'));
				color = new Color(v[0] / 255f, v[1] / 255f, v[2] / 255f, v[3] / 255f);
				return true;
			}
			catch(FormatException)
			{
				return false;
			}
		}
	}

	// Placeholder art and sound: an asset with a name and nothing else.
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("Open address: " + url);
	}

	// The save game: PlayerPrefs.txt in the working folder, one KEY=value a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		internal static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int value = 0) => Prefs.TryGetValue(key, out var v) ? v : value;

		public static void SetInt(string key, int value)
		{
			// This stub writes the file on every set; Unity writes to disk on Save or quit.
			Prefs[key] = value;
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// The frame loop, 20 frames to a second: Awake then Start once on new components, coroutines
	// whose wait is over (delayed destroys among them), then the tweens.
	public static class Engine
	{
		static float time;
		public static readonly List<Component> components = new List<Component>();
		internal static List<Component> fresh = new List<Component>();
		static List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

		// A new scene: no objects, and the save read again at its first use.
		public static void Clear()
		{
			components.Clear();
			fresh.Clear();
			waiting.Clear();
			DOTween.running.Clear();
			PlayerPrefs.prefs = null;
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < seconds * 20; i++)
				Frame();
		}

		static void Frame()
		{
			time += 0.05f;
			var born = fresh.ToList();
			fresh.Clear();
			foreach(var method in new[] { "Awake", "Start" })
				foreach(var c in born)
					c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
			foreach(var w in waiting.Where(w => w.at <= time).ToList())
			{
				waiting.Remove(w);
				Resume(w.routine);
			}
			DOTween.Update(0.05f);
		}

		internal static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
				waiting.Add((routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}
	}
}
