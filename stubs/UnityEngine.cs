// Stand-in for Unity's engine (UnityEngine), which can't be had here: only what the project calls.
// It keeps a world of objects and runs the player loop (Engine.Frame); nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only null counts as false here; in Unity a destroyed object also counts as false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
	}
	public class GameObject : Object
	{
		internal static List<GameObject> All = new();
		internal List<Component> Cs = new();
		public string tag = "Untagged";
		public Transform transform = new();
		public bool activeSelf { get; private set; } = true;
		public GameObject(string n, params Type[] ts)
		{
			name = n; All.Add(this);
			foreach (var t in ts) { var c = (Component)Activator.CreateInstance(t); c.gameObject = this; Cs.Add(c); }
		}
		public void SetActive(bool on) => activeSelf = on;
		public T GetComponent<T>() => Cs.OfType<T>().FirstOrDefault();
		/// <summary>
		/// This stub looks only on the object itself, unlike Unity, which also searches its
		/// children.
		/// </summary>
		public T GetComponentInChildren<T>() => GetComponent<T>();
		public void SendMessage(string m)
		{
			if (!Cs.OfType<MonoBehaviour>().Aggregate(false, (f, b) => Engine.Call(b, m) | f))
				Console.WriteLine($"SendMessage {m} has no receiver!");
		}
		public static GameObject Find(string n) => All.FirstOrDefault(g => g.activeSelf && g.name == n);
		public static GameObject FindGameObjectWithTag(string t) => FindGameObjectsWithTag(t).FirstOrDefault();
		/// <summary>
		/// A tag that is not defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string t) => All.Where(g => g.activeSelf && g.tag == t).ToArray();
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
	}
	public class MonoBehaviour : Component
	{
		internal bool Started;
		public void Invoke(string m, float s) => Engine.Invokes.Add((this, m, Engine.Clock + s));
		public void StartCoroutine(IEnumerator r) { if (r.MoveNext()) Engine.Routines.Add(r); }
	}
	public class WaitForEndOfFrame { }
	/// <summary>The player loop: Start, Update, due Invokes on scaled time, then coroutine steps.</summary>
	public static class Engine
	{
		internal static List<(MonoBehaviour b, string m, double due)> Invokes = new();
		internal static List<IEnumerator> Routines = new();
		internal static double Clock;
		public const float Step = 0.02f;
		internal static bool Call(object o, string m)
		{
			var f = o.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			f?.Invoke(o, null);
			return f != null;
		}
		public static void Clear()
		{
			GameObject.All.Clear(); Invokes.Clear(); Routines.Clear(); PlayerPrefs.Values.Clear();
			Clock = 0; Time.timeScale = 1; Application.hasQuit = false; Screen.SetResolution(1080, 1920, true);
		}
		public static void Frame()
		{
			Clock += Step * Time.timeScale;
			var bs = GameObject.All.SelectMany(g => g.Cs.OfType<MonoBehaviour>()).ToList();
			foreach (var b in bs.Where(b => b.gameObject.activeSelf && !b.Started)) { b.Started = true; Call(b, "Start"); }
			foreach (var b in bs.Where(b => b.gameObject.activeSelf && b.Started)) Call(b, "Update");
			foreach (var i in Invokes.Where(i => i.due <= Clock).ToList()) { Invokes.Remove(i); Call(i.b, i.m); }
			foreach (var r in Routines.ToList()) if (!r.MoveNext()) Routines.Remove(r);
		}
	}
	public class Transform { public Vector3 localPosition; }
	public record struct Vector3(float x, float y, float z)
	{
		public override string ToString() => $"({x},{y},{z})";
	}
	public record struct Color32(byte r, byte g, byte b, byte a);
	public class Camera : Component { public float orthographicSize; public int cullingMask; }
	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		/// <summary>
		/// The size changes at once here; in Unity the switch takes effect after the current frame.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}
	public static class Time { public static float timeScale = 1; }
	public static class Application
	{
		public static bool hasQuit { get; internal set; }
		public static string persistentDataPath => Directory.GetCurrentDirectory();
		/// <summary>
		/// Here quitting only sets a flag, and frames go on running until the caller checks it.
		/// </summary>
		public static void Quit() => hasQuit = true;
	}
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> Values = new();
		public static string GetString(string k) => Values.GetValueOrDefault(k, "");
		/// <summary>
		/// Values live only in memory and are lost by Engine.Clear, unlike Unity, which keeps them
		/// on the device.
		/// </summary>
		public static void SetString(string k, string v) => Values[k] = v;
	}
	public static class Resources
	{
		public static Object Load(string n) =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", n + ".wav")) ? new AudioClip { name = n } : null;
	}
	public class AudioClip : Object { }
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// This stub stores the clip, unlike Unity, whose PlayOneShot leaves the clip property
		/// untouched.
		/// </summary>
		public void PlayOneShot(AudioClip c) { clip = c; isPlaying = true; }
		public void Stop() => isPlaying = false;
	}
	public class Animator : Component
	{
		public float speed = 1;
		public string state;
		public void Play(string s) => state = s;
	}
	public class Renderer : Component { public Material material = new(); }
	public class Material { public Texture mainTexture; }
	public class Texture : Object { }
	public class WebCamTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}
}
