/*
 * Drives the level-select screen. Start locks buttons past the unlocked level, clears the shared
 * flags and selects level 1 by default. PlayLevel records the chosen level and shows only its
 * description, and nextBtn shows the loading screen and loads build index 3 after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class LevelSelect : MonoBehaviour 
{
	#region Private Variables

	[Header("Level Buttons")]
	public List<Button> LevelButtons = new List<Button>{	};

	public GameObject Load_Screen;
	public bool Locked;
	
	AsyncOperation async;
	public Slider FillBar;
	public int count;

	public GameObject[] DescArr;
	#endregion
	void Start()
	{
		FillBar.value = 0;
		
		LevelStatus();
		GameManager.Instance.donewithDroping = false;
		GameManager.Instance.isEnableExacavatorControls = false;
		GameManager.Instance.isnotInRange = false;
		
		GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text =Preferences.Instance.coinsFunc.ToString();
		DescArr [0].SetActive (true);
		GameManager.Instance.CurrentLevel= 1;
		GameManager.Instance.SessionStatus = 1;

	}

	/// <summary>
	/// Fills the bar while a load is pending, snapping to full at 0.9, where Unity's load progress
	/// pauses until the scene activates.
	/// </summary>
	void Update()
	{
		if (async != null) {
			FillBar.value = async.progress;
			if(async.progress >=0.9f){
				FillBar.value=1f;
			}
		}
		
	
	}
    
	
	/// <summary>
	/// Only disables buttons, and only when Locked is set. With Level 2, buttons 0 and 1 stay
	/// usable and index 2 onward is disabled.
	/// </summary>
	void LevelStatus()
	{
		for (int i = 0; i < LevelButtons.Count;i++)
		{
			if(i >= Preferences.Instance.Level && Locked == true)
			{
				LevelButtons[i].interactable = false;
			}
		}
	}
	
	/// <summary>
	/// level is 1-based, so DescArr needs at least level entries.
	/// </summary>
	public void PlayLevel(int level)
	{
		GameManager.Instance.CurrentLevel = level;
		GameManager.Instance.SessionStatus = 1;
		for (int i = 0; i < DescArr.Length; i++) {
			DescArr [i].SetActive (false);
		}
		DescArr [level-1].SetActive (true);
	}


	public void nextBtn(){
		Load_Screen.SetActive(true);
		StartCoroutine(LevelStart());
	}
	IEnumerator LevelStart(){
		

		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(3);
	}

	
	public void BackBtn()
	{
		Application.LoadLevel(1);
	}
	
	public void GameQuit()
	{
		Application.Quit();
	}
}
