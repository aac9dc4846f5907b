/*
 * Serializable per-level settings edited in the Unity inspector; it only holds data and has no
 * logic of its own.
 */
using UnityEngine;

[System.Serializable]
public class Level_Data {

	public GameObject LevelObject;
	public GameObject[] LevelDestinations;
	public Transform SpawnPoint;
	public int Objective;
	[Tooltip("Level Time will not be considered if this field is unchecked.")]
	public bool isTimeBased;
	public float LevelTime;
	[Multiline]
	public string Instruction;
}
