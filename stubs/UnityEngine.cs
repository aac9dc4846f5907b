// Stand-in for the UnityEngine game engine: the objects, components, values and services that the
// game's scripts and the host call, with the behaviour ../shared/DESIGN.md gives. Nothing is drawn
// and no physics is simulated; the frames, messages and contacts run in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, == is not overloaded, so a destroyed object does not compare equal to
	/// null here.
	/// </summary>
	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			Engine.Destroy (obj);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any tag string is accepted, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag (string value)
		{
			return tag == value;
		}

		public void SetActive (bool value)
		{
			active = value;
			if (activeInHierarchy)
				Engine.AwakeAll (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (activeInHierarchy && component is MonoBehaviour behaviour)
				Engine.Awake (behaviour);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			Engine.Send (this, methodName, value, true);
		}

		public static GameObject Find (string name)
		{
			// Only an exact name matches; Unity's Find also takes a path with slashes.
			return Engine.Active ().FirstOrDefault (o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.Active ().FirstOrDefault (o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Active ().Where (o => o.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
			return new Coroutine ();
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, at = Engine.time + time });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public bool IsInvoking (string methodName)
		{
			return Engine.invokes.Exists (c => c.owner == this && c.method == methodName && !c.cancelled);
		}

		public void CancelInvoke ()
		{
			Engine.invokes.ForEach (c => c.cancelled |= c.owner == this);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.ForEach (c => c.cancelled |= c.owner == this && c.method == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Re-parenting keeps localPosition, so the world position moves; Unity's parent
				// setter keeps the world position instead.
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 position
		{
			// World position here is parent position plus local offset; parent rotation and scale
			// are ignored, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float) Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color white { get { return new Color (1, 1, 1); } }

		public override string ToString ()
		{
			return r == 1 && g == 0 && b == 0 ? "red" : r == 0 && g == 1 && b == 0 ? "green" : string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int) Math.Ceiling (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta)
		{
			return Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time { get { return (float) Engine.time; } }
	}

	public enum KeyCode { R, RightShift, C }

	public static class Input
	{
		public static Vector3 acceleration;
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		/// <summary>Holds the key down for the next frame only.</summary>
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}

		public static bool GetKey (KeyCode key) { return pressed.Contains (key); }
		/// <summary>
		/// GetKey equals GetKeyDown here, true only in the frame after a press; in Unity GetKey
		/// stays true while the key is held.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) { return pressed.Contains (key); }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("[url] " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("[quit]");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>Int values in a plain key=value file, read at first use and written by Save.</summary>
	public static class PlayerPrefs
	{
		static string filePath = "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string FilePath
		{
			get { return filePath; }
			set { filePath = value; values = null; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists (filePath)
						? File.ReadAllLines (filePath).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
						: new Dictionary<string, int> ();
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void Save ()
		{
			// Only Save writes the file; Unity also writes prefs when the application quits.
			File.WriteAllLines (filePath, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			// isPlaying stays true until Stop, whereas in Unity it turns false when the clip ends.
			isPlaying = true;
			Console.WriteLine ("[sound] " + gameObject.name);
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("[sound] " + gameObject.name + " " + clip.name);
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Light : Behaviour { }

	public class Camera : Behaviour { }

	public class Canvas : Behaviour { }

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Renderer : Behaviour
	{
		Material own;

		public Material material { get { return own ?? (own = new Material { name = gameObject.name }); } }
	}

	public class MeshRenderer : Renderer { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
			Console.WriteLine ("[particles] " + gameObject.name);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public int order;

		public HeaderAttribute (string header) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max) { }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip) { }
	}

	public class MultilineAttribute : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// No clamping: Unity's Slider keeps value between its minValue and maxValue.
		/// </summary>
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
