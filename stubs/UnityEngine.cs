// Stand-in for the Unity engine, which can't be had here: only the members that the scripts of src/
// call, plus the few that the host (example/) needs to play the engine's part. It draws nothing and
// times nothing; what the engine would show, play or load is printed and kept in Host.printed.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static readonly List<string> printed = new List<string>();

		public static void Print(string line) {
			printed.Add(line);
			System.Console.WriteLine(line);
		}
	}

	public class Component {
		public GameObject gameObject;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		// The routine runs through to its end at once; a WaitForSeconds is passed over.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) {
			}
		}
	}

	public class GameObject {
		// The loaded scene: every object made since the host last cleared it.
		public static readonly List<GameObject> all = new List<GameObject>();

		public string name;
		public GameObject parent;
		public bool active = true;
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name, GameObject parent = null) {
			this.name = name;
			this.parent = parent;
			all.Add(this);
		}

		public bool live {
			get { return active && (parent == null || parent.live); }
		}

		string path {
			get { return parent == null ? name : parent.path + "/" + name; }
		}

		public static GameObject Find(string name) {
			return all.Find(g => g.live && (g.path == name || g.path.EndsWith("/" + name)));
		}

		public void SetActive(bool value) {
			active = value;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default(T);
		}

		public Component AddComponent(System.Type type) {
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		// Calls the method, private ones too, on every script of the object that has it.
		public void SendMessage(string methodName) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (m != null) {
					m.Invoke(c, null);
				}
			}
		}
	}

	public class Texture2D {
		public string name;
	}

	public class AudioClip {
		public string name;
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUITexture : Component {
		Texture2D shown;
		// A change of texture is printed, as what the player now sees on the object.
		public Texture2D texture {
			get { return shown; }
			set {
				if (shown != null && value != shown) {
					Host.Print(gameObject.name + " shows " + value.name);
				}
				shown = value;
			}
		}
		// The rectangle that the texture covers on the screen, in pixels.
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Component {
		public string text;
	}

	public class AudioSource : Component {
		public void Play() {
			Host.Print(gameObject.name + ": music plays");
		}

		public void Stop() {
			Host.Print(gameObject.name + ": music stopped");
		}

		public void PlayOneShot(AudioClip clip) {
			Host.Print(gameObject.name + ": sound " + clip.name);
		}
	}

	public class Animation : Component {
		public void Play(string animation) {
			Host.Print(gameObject.name + ": animation " + animation);
		}
	}

	public enum TouchPhase {
		Began,
		Ended
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode {
		Escape
	}

	// The host fills touches and keys_down for one frame and empties them after it.
	public static class Input {
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly List<KeyCode> keys_down = new List<KeyCode>();

		public static int touchCount {
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys_down.Contains(key);
		}
	}

	public enum RuntimePlatform {
		WindowsPlayer,
		Android
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Host.Print("scene loads: " + name);
		}

		public static void OpenURL(string url) {
			Host.Print("store page opens: " + url);
		}

		public static void Quit() {
			Host.Print("the game quits");
		}
	}

	// Saved ints, kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static bool HasKey(string key) {
			return ints.ContainsKey(key);
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.Print("log: " + message);
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public class WaitForSeconds {
		public WaitForSeconds(float seconds) {
		}
	}
}
