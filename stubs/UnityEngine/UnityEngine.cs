// A stand-in for the Unity engine, not Unity itself: only the members the game's scripts and its
// player program call, with a frame loop, coroutines, scene loading and saved preferences. It has
// no renderer, no audio output and no physics beyond AddForce; the standard assets' joystick input
// is here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Destroy acts at once and casts to GameObject, so destroying a component throws here.
		/// Unity instead removes just that component and delays destruction to the end of the
		/// frame.
		/// </summary>
		public static void Destroy (Object obj) {
			var go = (GameObject) obj;
			go.destroyed = true;
			GameObject.all.Remove (go);
			foreach (var c in go.components) {
				c.destroyed = true;
				(c as AudioSource)?.Stop ();
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject) target).kept = true;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject> ();
		public string tag;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return all.FirstOrDefault (g => g.tag == tag);
		}

		/// <summary>
		/// A message that no script has is skipped silently here, while Unity's default logs an
		/// error when nothing receives it.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (var c in components.OfType<MonoBehaviour> ())
				Engine.Call (c, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (this, routine);
		}
	}

	/// <summary>
	/// The engine's own part: the frame loop, game time, scene loading and the state the player
	/// program reads and sets.
	/// </summary>
	public static class Engine {
		public const double step = 0.02;
		internal static double time;
		public static bool quit;
		public static Action<string> build;
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static List<string> labels = new List<string> ();
		internal static string next;
		static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();

		public static void Step () {
			if (next != null) {
				foreach (var go in GameObject.all.Where (g => !g.kept).ToList ())
					Object.Destroy (go);
				Application.loadedLevelName = next;
				next = null;
				build (Application.loadedLevelName);
			}
			time += step;
			var live = GameObject.all.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			// Awake runs on the first Step after a component is added, not during AddComponent as
			// in Unity.
			foreach (var s in live.Where (s => !s.awoken)) {
				s.awoken = true;
				Call (s, "Awake");
			}
			foreach (var s in live.Where (s => !s.started)) {
				s.started = true;
				if (Call (s, "Start") is IEnumerator routine)
					s.StartCoroutine (routine);
			}
			live.ForEach (s => Call (s, "Update"));
			foreach (var r in routines.Where (r => time >= r.at - 1e-6).ToList ()) {
				routines.Remove (r);
				if (r.owner != null)
					Resume (r.owner, r.routine);
			}
			labels.Clear ();
			live.ForEach (s => Call (s, "OnGUI"));
		}

		public static void Reset () {
			foreach (var go in GameObject.all.ToList ())
				Object.Destroy (go);
			routines.Clear ();
			axes.Clear ();
			labels.Clear ();
			PlayerPrefs.DeleteAll ();
			time = 0;
			quit = false;
			next = null;
		}

		internal static object Call (MonoBehaviour s, string methodName) {
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			return s == null ? null : s.GetType ().GetMethod (methodName, flags)?.Invoke (s, null);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel (string name) {
			Engine.next = name;
		}

		public static void Quit () {
			PlayerPrefs.Save ();
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in memory and written as key, tab, value lines to path on Save and on Application.Quit.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();

		public static void SetInt (string key, int value) {
			prefs[key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static int GetInt (string key, int defaultValue) {
			return prefs.TryGetValue (key, out var v) && int.TryParse (v, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
		}

		public static void SetFloat (string key, float value) {
			prefs[key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key) {
			return prefs.TryGetValue (key, out var v) ? float.Parse (v, CultureInfo.InvariantCulture) : 0;
		}

		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}

		public static void Save () {
			File.WriteAllLines (path, prefs.Select (p => p.Key + "\t" + p.Value));
		}
	}

	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		double end = -1;

		public bool isPlaying {
			get { return Engine.time < end; }
		}

		public void Play () {
			end = clip == null ? -1 : Engine.time + clip.length;
		}

		public void Stop () {
			end = -1;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;

		// Mass 1; the force acts for one fixed step.
		public void AddForce (Vector2 force) {
			velocity = new Vector2 (velocity.x + force.x * (float) Engine.step, velocity.y + force.y * (float) Engine.step);
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Input {
		/// <summary>
		/// The value set by a move command is returned at once with no smoothing, unlike Unity's
		/// GetAxis for keyboard input, so it acts like GetAxisRaw.
		/// </summary>
		public static float GetAxis (string axisName) {
			return Engine.axes.GetValueOrDefault (axisName);
		}
	}

	// Nothing is drawn, so a label's place is not kept.
	public struct Rect {
		public Rect (float x, float y, float width, float height) {
		}
	}

	public class GUISkin : Object {
	}

	public static class GUI {
		public static GUISkin skin;

		public static void Label (Rect position, string text) {
			Engine.labels.Add (text);
		}
	}

	public static class Screen {
		/// <summary>
		/// This is a fixed 800, whereas Unity reports the current screen's width.
		/// </summary>
		public static int width = 800;
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
		public Action onClick;

		public void Click () {
			if (interactable)
				onClick?.Invoke ();
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput {

	public class Joystick : UnityEngine.MonoBehaviour {
	}

	public static class CrossPlatformInputManager {
		public static float GetAxisRaw (string name) {
			return UnityEngine.Engine.axes.GetValueOrDefault (name);
		}
	}
}
