// The start: loads a scene of the game and plays the engine's part, one typed command a line
// (the player's taps, drags, contacts, keys and tilts; see README.md), one frame after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main (string[] args)
	{
		// Scene index from the first argument, 0 without one; commands come from standard input.
		Run (args.Length > 0 ? int.Parse (args [0]) : 0, Console.In);
		PlayerPrefs.Save ();
	}

	public static void Run (int scene, TextReader input)
	{
		// Invariant culture lets float.TryParse read "0.5" and prints numbers with a dot on any
		// locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Builders must be registered before Load looks the scene up; Load also runs the scene's
		// first frame.
		Scenes.Register ();
		Engine.Reset ();
		Engine.Load (scene);
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null)
		{
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			int frames = Command (words);
			// Quit is checked between frames, so it cuts a long wait short.
			for (int i = 0; i < frames && !Engine.quit; i++)
				Engine.Frame ();
		}
	}

	/// <summary>Does what the player did and returns how many frames run after it.</summary>
	static int Command (string[] words)
	{
		int given = words.Length - 1;
		switch (words [0])
		{
		// send object method [value]: a value that parses as int goes as int, else as the string;
		// without one the method gets null.
		case "send" when given == 2 || given == 3:
			GameObject receiver = Part<GameObject> (words [1]);
			object value = null;
			if (given == 3)
				value = int.TryParse (words [3], out int number) ? number : words [3];
			if (receiver != null)
				Engine.Send (receiver, words [2], value, true);
			return 1;
		case "set" when given == 2 && float.TryParse (words [2], out float setting):
			Slider slider = Part<Slider> (words [1]);
			if (slider != null)
				slider.value = setting;
			return 1;
		// touch and leave share this body and words[0] picks one; leave reports pairs that were
		// not in contact.
		case "touch" when given == 2:
		case "leave" when given == 2:
			Collider a = Part<Collider> (words [1]), b = Part<Collider> (words [2]);
			if (a != null && b != null && words [0] == "touch")
				Engine.Touch (a, b);
			else if (a != null && b != null && !Engine.Leave (a, b))
				Console.WriteLine ("[error] " + words [1] + " and " + words [2] + " are not in contact");
			return 1;
		// Only exact KeyCode names match, and the key is held for the next frame only.
		case "key" when given == 1 && Enum.TryParse (words [1], out KeyCode key):
			Input.Press (key);
			return 1;
		case "tilt" when given == 1 && float.TryParse (words [1], out float tilt):
			Input.acceleration = new Vector3 (tilt, 0, 0);
			return 1;
		case "wait" when given == 1 && float.TryParse (words [1], out float seconds):
			// Counts frames, 60 per unscaled second: 2.5 gives 150 frames and 0 gives none; at
			// timeScale 0.5 those 150 frames advance the game clock by only 1.25 s.
			return (int) Math.Round (seconds * 60);
		case "show" when given == 0:
			Show ();
			return 1;
		case "quit" when given == 0:
			Application.Quit ();
			return 1;
		}
		// Reached also when a when-guard fails, such as an unparsable number; one frame still
		// runs.
		Console.WriteLine ("[error] not a command: " + string.Join (" ", words));
		return 1;
	}

	/// <summary>The active object of that name, or its component of type T; an error line when there is none.</summary>
	static T Part<T> (string name) where T : class
	{
		// Find sees only active objects, so an inactive one is reported as missing.
		GameObject found = GameObject.Find (name);
		T part = typeof (T) == typeof (GameObject) ? found as T : found?.GetComponent<T> ();
		if (part == null)
			Console.WriteLine ("[error] " + (found == null ? "no active object " + name : name + " has no " + typeof (T).Name));
		return part;
	}

	static void Show ()
	{
		Console.WriteLine ("[screen] timeScale " + Time.timeScale + (RenderSettings.skybox != null ? ", sky " + RenderSettings.skybox.name : ""));
		foreach (GameObject root in Engine.objects.Where (o => o.transform.parent == null).ToArray ())
			Show (root, "");
	}

	/// <summary>One line an active object: where it is, what it shows, and its components that are off.</summary>
	static void Show (GameObject shown, string indent)
	{
		// An inactive object hides its whole subtree, as its children are never visited.
		if (!shown.activeInHierarchy)
			return;
		StringBuilder line = new StringBuilder (indent + shown.name);
		Transform transform = shown.transform;
		if (transform.position.magnitude > 0)
			line.Append (" at " + transform.position);
		if ((transform.localScale - Vector3.one).magnitude > 0)
			line.Append (" scale " + transform.localScale);
		foreach (Component component in shown.GetComponents<Component> ())
		{
			// Each component adds at most one item, chosen by the order of these tests: a disabled
			// Text shows as "Text off", not its text.
			if (component is Behaviour behaviour && !behaviour.enabled)
				line.Append (" " + component.GetType ().Name + " off");
			else if (component is Text text)
				line.Append (" \"" + text.text + "\"" + (text.color.Equals (Color.white) ? "" : " " + text.color));
			else if (component is Slider slider)
				line.Append (" slider " + slider.value);
			else if (component is Image image)
				line.Append (" image " + (image.sprite != null ? image.sprite.name : "blank") + (image.color.a < 1 ? " alpha " + image.color.a.ToString ("0.##") : ""));
			else if (component is Button button && !button.interactable)
				line.Append (" locked");
			else if (component is AudioSource audio)
				line.Append ((audio.isPlaying ? " playing" : "") + (audio.volume != 1 ? " volume " + audio.volume : ""));
			else if (component is Renderer renderer && renderer.material.mainTextureOffset.y != 0)
				line.Append (" texture offset " + renderer.material.mainTextureOffset);
			else if (component.GetType ().GetMethod ("ToString").DeclaringType == component.GetType ())
				line.Append (" (" + component + ")");
		}
		Console.WriteLine (line);
		for (int i = 0; i < transform.childCount; i++)
			Show (transform.GetChild (i).gameObject, indent + "  ");
	}
}
