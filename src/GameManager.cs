/*
 * Holds game state shared across scenes in one lazily created instance. It is a plain class kept
 * in a static field, not a scene object, so its values persist through scene loads, and each scene
 * script reads them and resets them.
 */
using UnityEngine;

public class GameManager {

	private static GameManager instance;

	public bool isAdappear;
	private GameManager() { }
	public static GameManager Instance
	{
		get
		{

			if (instance == null)
			{
				instance = new GameManager();
			}
			return instance;
		}

	}

	public string GameStatus;


	public int SessionStatus, selectedBicycle, controlNumber=1, CurrentLevel = 1;

	public bool startWheelSpining = false;

	public float sliderTempNo = 160f;

	public bool wheelSpiningDirecton = false;
	public bool donewithDroping = false;
	public bool SecondPart = false;
	public bool isEnableExacavatorControls = false;
	public bool isnotInRange = false;

}
