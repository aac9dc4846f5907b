// Stand-in for the UnityEngine player loop: scenes built by registered builders, frames of 1/60 s
// of unscaled time (Start, Update, contacts, invokes, coroutines), SendMessage by method name and
// the contacts that the host starts and ends. See ../shared/DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
			public bool cancelled;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
			public int frame;
		}

		class Contact
		{
			public Collider a, b;

			public bool Live
			{
				get { return a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy; }
			}
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Contact> contacts = new List<Contact> ();
		static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static double time;
		internal static int? pendingLevel;
		public static bool quit;
		static int frame;

		public static void Register (int level, Action builder)
		{
			builders [level] = builder;
		}

		/// <summary>A fresh start of the game: no objects, time 0 at full speed, no input.</summary>
		public static void Reset ()
		{
			Clear ();
			time = 0;
			Time.timeScale = 1f;
			quit = false;
			pendingLevel = null;
			Input.acceleration = Vector3.zero;
			Input.pressed.Clear ();
		}

		static void Clear ()
		{
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			contacts.Clear ();
			doomed.Clear ();
		}

		/// <summary>Replaces the scene's objects with those the builder of the level makes, then runs its first frame.</summary>
		public static void Load (int level)
		{
			pendingLevel = null;
			Clear ();
			Console.WriteLine ("[scene] " + level);
			if (builders.TryGetValue (level, out Action build))
				build ();
			else
				Console.WriteLine ("[error] no scene " + level);
			Frame ();
		}

		public static IEnumerable<GameObject> Active ()
		{
			return objects.Where (o => o.activeInHierarchy);
		}

		public static void Frame ()
		{
			frame++;
			// Every frame advances a fixed 1/60 s times timeScale, unlike Unity, where deltaTime
			// follows the real time between frames.
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			foreach (Contact c in contacts.ToArray ())
			{
				if (c.Live)
				{
					Send (c.a.gameObject, "OnTriggerStay", c.b, false);
					Send (c.b.gameObject, "OnTriggerStay", c.a, false);
				}
			}
			// Only Start and Update run each frame; FixedUpdate, LateUpdate and OnEnable, which
			// Unity calls, are never called in this stub.
			MonoBehaviour[] running = Active ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToArray ();
			foreach (MonoBehaviour behaviour in running)
			{
				if (!behaviour.started && Runs (behaviour))
				{
					behaviour.started = true;
					Invoke (behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in running)
			{
				if (Runs (behaviour))
					Invoke (behaviour, "Update", null);
			}
			foreach (Call call in invokes.ToArray ())
			{
				if (call.cancelled || time < call.at - 1e-6)
					continue;
				if (call.rate > 0)
					call.at += call.rate;
				else
					call.cancelled = true;
				Invoke (call.owner, call.method, null);
			}
			invokes.RemoveAll (c => c.cancelled || c.owner.gameObject.destroyed);
			foreach (Routine routine in routines.ToArray ())
			{
				if (routine.frame != frame && time >= routine.wake - 1e-6)
					Step (routine);
			}
			Input.pressed.Clear ();
			foreach (GameObject gone in doomed)
				Bury (gone);
			doomed.Clear ();
			if (pendingLevel.HasValue)
				Load (pendingLevel.Value);
		}

		static bool Runs (MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Awake (MonoBehaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Invoke (behaviour, "Awake", null);
			}
		}

		internal static void AwakeAll (GameObject gameObject)
		{
			foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour> ())
				Awake (behaviour);
			for (int i = 0; i < gameObject.transform.childCount; i++)
			{
				GameObject child = gameObject.transform.GetChild (i).gameObject;
				if (child.activeSelf)
					AwakeAll (child);
			}
		}

		internal static void Destroy (Object obj)
		{
			if (obj is GameObject gameObject)
				doomed.Add (gameObject);
			else if (obj is Component component)
				component.gameObject.components.Remove (component);
		}

		static void Bury (GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			routines.RemoveAll (r => r.owner.gameObject == gameObject);
			contacts.RemoveAll (c => c.a.gameObject == gameObject || c.b.gameObject == gameObject);
			for (int i = 0; i < gameObject.transform.childCount; i++)
				Bury (gameObject.transform.GetChild (i).gameObject);
		}

		/// <summary>Calls the method on every script of an active object; an IEnumerator it returns runs as a coroutine.</summary>
		public static void Send (GameObject gameObject, string methodName, object value, bool requireReceiver)
		{
			bool taken = false;
			if (gameObject.activeInHierarchy)
			{
				foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour> ())
					taken |= Invoke (behaviour, methodName, value);
			}
			if (!taken && requireReceiver)
				Console.WriteLine ("[error] SendMessage " + methodName + " has no receiver on " + gameObject.name);
		}

		static bool Invoke (MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = Method (behaviour.GetType (), methodName);
			if (method == null)
				return false;
			try
			{
				object result = method.Invoke (behaviour, method.GetParameters ().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator steps)
					StartCoroutine (behaviour, steps);
			}
			catch (Exception e)
			{
				Error (behaviour, methodName, e);
			}
			return true;
		}

		static MethodInfo Method (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo found))
			{
				for (Type t = type; found == null && t != typeof (MonoBehaviour); t = t.BaseType)
				{
					found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				}
				methods [(type, name)] = found;
			}
			return found;
		}

		static void Error (MonoBehaviour behaviour, string methodName, Exception e)
		{
			Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
			Console.WriteLine ("[error] " + behaviour.GetType ().Name + "." + methodName + " on " + behaviour.gameObject.name + ": " + cause.GetType ().Name + ": " + cause.Message);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Step (routine);
		}

		static void Step (Routine routine)
		{
			routine.frame = frame;
			bool more;
			try
			{
				more = routine.steps.MoveNext ();
			}
			catch (Exception e)
			{
				Error (routine.owner, "coroutine", e);
				more = false;
			}
			if (!more)
				routines.Remove (routine);
			else
				routine.wake = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		/// <summary>Starts a contact between the colliders of a and b: OnTriggerEnter now, OnTriggerStay every frame.</summary>
		public static void Touch (Collider a, Collider b)
		{
			Contact contact = new Contact { a = a, b = b };
			contacts.Add (contact);
			if (contact.Live)
			{
				Send (a.gameObject, "OnTriggerEnter", b, false);
				Send (b.gameObject, "OnTriggerEnter", a, false);
			}
		}

		/// <summary>Ends the contact; OnTriggerExit goes to both while both colliders are enabled.</summary>
		public static bool Leave (Collider a, Collider b)
		{
			if (contacts.RemoveAll (c => (c.a == a && c.b == b) || (c.a == b && c.b == a)) == 0)
				return false;
			if (a.enabled && b.enabled)
			{
				Send (a.gameObject, "OnTriggerExit", b, false);
				Send (b.gameObject, "OnTriggerExit", a, false);
			}
			return true;
		}
	}
}
