// The builders of the game's scenes, in the engine's build order: the objects, components and
// wiring that the scenes hold (there are no scene files; art is blank placeholders).
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		Engine.Register (0, MainMenuScene);
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		if (tag != null)
			made.tag = tag;
		made.SetActive (active);
		return made;
	}

	static Text Label (string name, GameObject parent = null, bool active = true)
	{
		return Make (name, parent, active).AddComponent<Text> ();
	}

	static void MainMenuScene ()
	{
		Make ("MainMenu").AddComponent<MainMenu> ().game_identifier = "com.example.indian.railway.train.simulator";
		Label ("coin");
	}
}
