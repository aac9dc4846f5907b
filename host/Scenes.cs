// The builders of the game's scenes, in the engine's build order: the objects, components and
// wiring that the scenes hold (there are no scene files; art is blank placeholders).
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		Engine.Register (0, MainMenuScene);
		Engine.Register (1, VehiclesScene);
		Engine.Register (2, LevelsScene);
		Engine.Register (4, GroupShopScene);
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

	static GameObject[] Several (string name, int count, GameObject parent, bool active = true)
	{
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++)
			made [i] = Make (name + i, parent, active);
		return made;
	}

	/// <summary>The loading screen: hidden, an Image that shows one of two placeholder sprites.</summary>
	static GameObject LoadingScreen (GameObject parent = null)
	{
		GameObject screen = Make ("LoadingScreen", parent, false);
		screen.AddComponent<Image> ();
		screen.AddComponent<loading> ().spr = new[] { new Sprite { name = "Loading0" }, new Sprite { name = "Loading1" } };
		return screen;
	}

	static void MainMenuScene ()
	{
		Make ("MainMenu").AddComponent<MainMenu> ().game_identifier = "com.example.indian.railway.train.simulator";
		Label ("coin");
	}

	static void VehiclesScene ()
	{
		bicycleSeelction selection = Make ("Selection").AddComponent<bicycleSeelction> ();
		GameObject shop = selection.gameObject;
		selection.bicycles = Several ("Vehicle", 3, shop);
		selection.FillBar = Make ("FillBar", shop).AddComponent<Slider> ();
		selection.Load_Screen = LoadingScreen (shop);
		selection.buy = Make ("Buy", shop, false);
		selection.play = Make ("Play", shop);
		Label ("coin");
		Label ("Price").text = "0";
		Make ("Camera").transform.position = new Vector3 (224.53f, 23.21f, 339.34f);
	}

	static void LevelsScene ()
	{
		LevelSelect select = Make ("LevelSelect").AddComponent<LevelSelect> ();
		GameObject menu = select.gameObject;
		select.Locked = true;
		select.DescArr = new GameObject[8];
		for (int level = 1; level <= 8; level++)
		{
			select.LevelButtons.Add (Make ("Level" + level, menu).AddComponent<Button> ());
			Text description = Label ("Desc" + level, menu, false);
			description.text = "Level " + level + ": pick the passengers up and drop them at the next station";
			select.DescArr [level - 1] = description.gameObject;
		}
		select.Load_Screen = LoadingScreen (menu);
		select.FillBar = Make ("FillBar", menu).AddComponent<Slider> ();
		Label ("coin");
	}

	static void GroupShopScene ()
	{
		dinoSelection selection = Make ("Shop").AddComponent<dinoSelection> ();
		GameObject shop = selection.gameObject;
		selection.groupLevls = new[] { Make ("Group1", shop, false), Make ("Group2", shop, false), Make ("Group3", shop, false) };
		selection.buy = Make ("Buy", shop, false);
		selection.play = Make ("Play", shop);
		Label ("coin");
		Label ("Price");
	}
}
