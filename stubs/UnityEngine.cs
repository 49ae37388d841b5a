// Stand-in for the Unity engine: only the members that src/ and the example call. It renders, plays and
// simulates nothing; the host (example/Program.cs) builds the scenes, runs the frames and sends the input.
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Unity copies the original with its components and children; here the clone is a new
		/// empty object named after it plus (Clone).
		/// </summary>
		public static Object Instantiate (Object original) => new GameObject (original.name + "(Clone)");
		public static T FindObjectOfType<T> () where T : class =>
			GameObject.scene.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new ();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new ();

		public GameObject (string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			transform.parent = parent?.transform;
			parent?.transform.children.Add (transform);
			scene.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;
		public static GameObject Find (string name) => scene.Find (g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () where T : class => !activeInHierarchy ? null : GetComponent<T> () ??
			transform.children.Select (t => t.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);

		// Calls the method on every component that has it, private ones too, as the engine does.
		public void SendMessage (string method, object arg = null)
		{
			foreach (var c in components.ToList ()) {
				// A name no component has is skipped silently here, while Unity by default logs an
				// error for a message with no receiver.
				var m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { arg });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class Transform : Component
	{
		public Transform parent;
		public List<Transform> children = new ();
		public Transform GetChild (int index) => children[index];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) => Console.WriteLine (message);
	}

	public class Collider : Component { }

	public class AudioSource : Behaviour
	{
		public void Play () => Console.WriteLine (gameObject.name + " plays");
		public void Stop () => Console.WriteLine (gameObject.name + " stops");
	}

	public class Material : Object
	{
		public Color color;
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static Color green => new (0, 1, 0, 1);
		public static Color black => new (0, 0, 0, 1);
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Resources
	{
		// The level art is not here: a blank placeholder named by the path.
		public static Object Load (string path) => new Object { name = path };
	}

	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		/// <summary>
		/// Unity holds prefs in memory until Save or quit; here every call rereads and rewrites a
		/// key=value text file.
		/// </summary>
		static Dictionary<string, string> Read () => !File.Exists (path) ? new () :
			File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => p[1]);

		public static int GetInt (string key, int defaultValue = 0) => Read ().TryGetValue (key, out var v) ? int.Parse (v) : defaultValue;

		public static void SetInt (string key, int value)
		{
			var prefs = Read ();
			prefs[key] = value.ToString ();
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public enum KeyCode { F }

	public static class Input
	{
		// Set by the host for the one frame in which the key is pressed.
		public static KeyCode? pressed;
		public static bool GetKeyDown (KeyCode key) => pressed == key;
	}

	public static class Application
	{
		// The scenes the host registers, by name, in build order.
		public static OrderedDictionary<string, Action> scenes = new ();
		public static int loadedLevel;

		public static void LoadLevel (int index) => LoadLevel (scenes.GetAt (index).Key);

		public static void LoadLevel (string name)
		{
			GameObject.scene.Clear ();
			loadedLevel = scenes.IndexOf (name);
			scenes[name] ();
			foreach (var method in new[] { "Awake", "Start" })
				foreach (var g in GameObject.scene.ToList ())
					if (g.activeInHierarchy)
						g.SendMessage (method);
		}

		// There is no renderer: the file is written empty.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			File.WriteAllText (filename, "");
			Console.WriteLine ("screenshot " + filename + " x" + superSize);
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent<T>
	{
		event Action<T> listeners;
		public void AddListener (Action<T> call) => listeners += call;
		public void Invoke (T value) => listeners?.Invoke (value);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }

	public class Slider : Behaviour
	{
		float current;
		public UnityEvent<float> onValueChanged = new ();

		public float value {
			get => current;
			// Unity clamps the value to minValue and maxValue, by default 0 to 1, and fires
			// onValueChanged only on a change; this stub keeps any value and always fires.
			set { current = value; onValueChanged.Invoke (value); }
		}
	}
}
