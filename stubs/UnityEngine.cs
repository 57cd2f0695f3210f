// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and
// UnityEngine.Audio): only the members that the game's scripts, the example and the tests call. It
// draws, simulates and plays nothing, and positions are world positions only. What the engine would
// show and no field holds it writes to standard output, one line each: a scene load, a URL, quit and
// each sound played or stopped. PlayerLoop is the host's side: it runs the scripts in frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj) {
			return obj != null && !obj.destroyed;
		}
		// Components on active objects only, in an array of the type asked for.
		public static Object[] FindObjectsOfType (System.Type type) {
			List<Component> found = new List<Component> ();
			foreach (GameObject go in PlayerLoop.objects) {
				if (go.activeInHierarchy) {
					found.AddRange (go.GetComponents (type));
				}
			}
			System.Array array = System.Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) {
				array.SetValue (found [i], i);
			}
			return (Object[])array;
		}
		// Done after the current frame, or t seconds later.
		public static void Destroy (Object obj, float t = 0) {
			PlayerLoop.Destroy (obj, t);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Step (routine);
		}
		public void Invoke (string methodName, float time) {
			StartCoroutine (invoke (methodName, time));
		}
		IEnumerator invoke (string methodName, float time) {
			yield return new WaitForSeconds (time);
			PlayerLoop.Call (this, methodName);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			PlayerLoop.objects.Add (this);
		}
		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}
		public Component GetComponent (string type) {
			return components.Find (c => c.GetType ().Name == type);
		}
		public Component[] GetComponents (System.Type type) {
			return components.FindAll (c => type.IsInstanceOfType (c)).ToArray ();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}
		// A direct child by name, or null.
		public Transform Find (string n) {
			return children.Find (child => child.gameObject.name == n);
		}
		public void SetParent (Transform p) {
			SetParent (p, true);
		}
		public void SetParent (Transform p, bool worldPositionStays) {
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = p;
			if (p != null) {
				p.children.Add (this);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion {
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f, 1); } }

		public override string ToString () {
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	// Kept in memory; the host reads and clears values.
	public static class PlayerPrefs {
		public static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}
		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return PlayerLoop.frame * timeScale; } }
	}

	public static class Application {
		public static void OpenURL (string url) {
			System.Console.WriteLine ("url " + url);
		}
		public static void Quit () {
			System.Console.WriteLine ("quit");
			PlayerLoop.quit = true;
		}
		public static void LoadLevel (string name) {
			SceneManagement.SceneManager.LoadScene (name);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	// A disabled source, or one on an inactive object, plays nothing.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, minDistance = 1, maxDistance = 500, spatialBlend;
		public bool loop, playOnAwake = true;
		bool playing;

		public void Play () {
			if (enabled && gameObject.activeInHierarchy) {
				playing = true;
				System.Console.WriteLine ("play " + clip.name);
			}
		}
		public void PlayOneShot (AudioClip one) {
			if (enabled && gameObject.activeInHierarchy) {
				System.Console.WriteLine ("play " + one.name);
			}
		}
		public void Stop () {
			if (playing) {
				playing = false;
				System.Console.WriteLine ("stop " + clip.name);
			}
		}
	}

	public class AudioHighPassFilter : Behaviour {
		public float cutoffFrequency, highpassResonanceQ;
	}

	// The host's side of the engine. Each frame runs Awake on every script not yet awake on an active
	// object, then Start on those awake and enabled, then Update, then moves game time on by frame
	// seconds scaled by Time.timeScale and resumes the coroutines and Invoke calls that are due, and
	// last destroys what is due.
	public static class PlayerLoop {
		public const float frame = 0.02f;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		// Called before a loaded scene ends the running one, while its objects still stand.
		public static System.Action ending;
		internal static string loading;
		static double time;
		static List<KeyValuePair<double, IEnumerator>> waiting = new List<KeyValuePair<double, IEnumerator>> ();
		static List<KeyValuePair<double, Object>> dying = new List<KeyValuePair<double, Object>> ();

		// Runs the game for seconds of frames. Where a script loads a scene, the running scene ends,
		// its objects go, and the scene's name is returned for the host to build; else null.
		public static string Run (float seconds) {
			int frames = (int)System.Math.Round (seconds / frame);
			for (int f = 0; ; f++) {
				foreach (MonoBehaviour script in Scripts ()) {
					if (!script.awoken && script.gameObject.activeInHierarchy) {
						script.awoken = true;
						Call (script, "Awake");
					}
				}
				foreach (MonoBehaviour script in Scripts ()) {
					if (script.awoken && !script.started && script.enabled && script.gameObject.activeInHierarchy) {
						script.started = true;
						Call (script, "Start");
					}
				}
				if (loading != null) {
					return EndScene ();
				}
				if (quit || f == frames) {
					return null;
				}
				foreach (MonoBehaviour script in Scripts ()) {
					if (script.started && script.enabled && script.gameObject.activeInHierarchy) {
						Call (script, "Update");
					}
				}
				time += frame * Time.timeScale;
				foreach (KeyValuePair<double, IEnumerator> due in waiting.FindAll (w => w.Key <= time + 1e-6)) {
					waiting.Remove (due);
					Step (due.Value);
				}
				foreach (KeyValuePair<double, Object> due in dying.FindAll (d => d.Key <= time + 1e-6)) {
					dying.Remove (due);
					Kill (due.Value);
					if (due.Value is GameObject) {
						((GameObject)due.Value).transform.parent = null;
					}
				}
			}
		}
		// A clean engine: no objects, nothing waiting, no PlayerPrefs.
		public static void Reset () {
			objects.Clear ();
			waiting.Clear ();
			dying.Clear ();
			PlayerPrefs.values.Clear ();
			loading = null;
			quit = false;
			time = 0;
			Time.timeScale = 1;
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				foreach (Component c in go.GetComponents (typeof (MonoBehaviour))) {
					scripts.Add ((MonoBehaviour)c);
				}
			}
			return scripts;
		}
		internal static void Call (MonoBehaviour script, string method) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
		// Runs a coroutine to its next yield and has it wait for the seconds it asks for.
		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add (new KeyValuePair<double, IEnumerator> (time + (wait == null ? 0 : wait.seconds), routine));
			}
		}
		internal static void Destroy (Object obj, float t) {
			dying.Add (new KeyValuePair<double, Object> (time + t, obj));
		}
		static void Kill (Object obj) {
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null) {
				objects.Remove (go);
				go.components.ForEach (c => c.destroyed = true);
				go.transform.children.ForEach (child => Kill (child.gameObject));
			}
		}
		static string EndScene () {
			if (ending != null) {
				ending ();
			}
			string scene = loading;
			System.Console.WriteLine ("scene " + scene);
			foreach (GameObject go in objects.ToArray ()) {
				Kill (go);
			}
			waiting.Clear ();
			dying.Clear ();
			loading = null;
			return scene;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Ends the running scene at the end of the frame.
		public static void LoadScene (string sceneName) {
			PlayerLoop.loading = sceneName;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
	}
}

// Nothing calls AudioMixer; the namespace needs one type for RCC_CreateAudioSource's using to compile.
namespace UnityEngine.Audio {
	public class AudioMixer : Object {
	}
}
