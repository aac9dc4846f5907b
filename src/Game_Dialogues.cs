using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's panels and texts, grouped for the Inspector.
/// </summary>
[System.Serializable]
public class Game_Dialogues {

	public GameObject Timer;
	public Text Timer_txt;
	public Text InstructionText;
	public GameObject Instruction_Panel;
	public GameObject LevelFailed;
	public GameObject LevelComplete;
	public GameObject FinalComplete;
	public GameObject LoadingScreen;
}
