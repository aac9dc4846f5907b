using UnityEngine;

/// <summary>
/// The player's saved progress, kept in PlayerPrefs so it outlives a run. coinsFunc is the "coins"
/// key that the shops read directly. Dinosour2 and Dinosour3 are 0 while locked.
/// </summary>
public class Preferences {

	private static Preferences instance;

	private Preferences() { }
	public static Preferences Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new Preferences();
			}
			return instance;
		}
	}

	public int coinsFunc
	{
		get { return PlayerPrefs.GetInt("coins"); }
		set { Store("coins", value); }
	}

	// The number of unlocked levels, 1 on a new install.
	public int Level
	{
		get { return PlayerPrefs.GetInt("Level", 1); }
		set { Store("Level", value); }
	}

	public int Dinosour2
	{
		get { return PlayerPrefs.GetInt("Dinosour2"); }
		set { Store("Dinosour2", value); }
	}

	public int Dinosour3
	{
		get { return PlayerPrefs.GetInt("Dinosour3"); }
		set { Store("Dinosour3", value); }
	}

	void Store(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
