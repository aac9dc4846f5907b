using UnityEngine;

/// <summary>
/// The level's sounds, grouped for the Inspector.
/// </summary>
[System.Serializable]
public class SFX_Objects {

	public GameObject CoundDownSFX;
	public GameObject Background_SFX;
	public AudioSource FXAudioSource;
	public AudioClip LevelCompleteSFX;
	public AudioClip LevelFailedSFX;
}
