/*
 * Runs a gameplay scene. Start reads the chosen vehicle and level from GameManager, gives the
 * vehicle a spline path, places it at the level's spawn point, loads the level's data and shows
 * its instructions with time frozen. Objectives falls through the pickup coroutine and
 * levelChecking, and GameTimer counts LevelTime down once a second. Reaching zero on either calls
 * OnLevelCheck, which starts OnLevelStatus to show the result, unlock the next level and schedule
 * one interstitial ad. Each frame, Update shows the distance to the station named by nextStation.
 * Button handlers pause, switch controls, cameras and lights, and load scenes by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class LevelManager : MonoBehaviour
{
	
	#region Public Variables
	
	[Header("Main Player", order = 1)]
	
	public GameObject PlayerMain;
	
	
	[Header("Game Dialogues")]
	public Game_Dialogues Game_Elements;
	[Header("SFX Objects")]
	public SFX_Objects SFX_Elements;
	[Header("Game Levels")]
	public Level_Data[] Levels;
	
	#endregion
	[Header("Debug Values")]
	
	#region Private Variables

	[Range(1,6)]
	public int StartLevel = 1;
	int Current;
	bool isTimerEnabled;
	bool defaultCamera = false;
	public float LevelTime;
	public int Objectives=0;
	public int switchCount;
	public int DestinationCount;
	public GameObject settingsDiag;
	public GameObject exacavator_controls;
	public GameObject[] manualControls;
	public GameObject[] cameras;
	public GameObject[] levelMaterials;
	public GameObject truck;
	private bool iscontrolsActive = false;
	int temp = 0;
	public GameObject pauseDiag;
	GameObject craneObj;
	GameObject rccCameraObj;
	public GameObject[] cameraarr;

	public GameObject[] ControlsOptions;

	public GameObject[] vechicles;

	private bool defaultControls = false;
	
	int coinsCount;

	public GameObject rateusDiag;
	#endregion

	private bool isLightEnabled = false;

	private bool isCameraswitch = false;

	public GameObject[] cameraArr;

	public GameObject controls;

	public GameObject TrainMainCamera;

	public Material[] mat;
	void Start()
	{
		// The integer Random.Range excludes its maximum, so draws run from 0 to 9 and mat needs at
		// least ten skyboxes. Draws 0, 3 and 7 also turn on snow.
		int randomNo = Random.Range(0, 10);
		RenderSettings.skybox = mat[randomNo];
		if (randomNo == 7 || randomNo == 3 || randomNo == 0) {
			StartCoroutine (enableSnow ());

		}

		// The singleton keeps values from the previous scene, so these flags are cleared before
		// the level starts.
		GameManager.Instance.donewithDroping = false;
		GameManager.Instance.controlNumber = 1;
		GameManager.Instance.isEnableExacavatorControls = false;
		GameManager.Instance.isnotInRange = false;
		GameManager.Instance.SecondPart = false;

		vechicles[GameManager.Instance.selectedBicycle].SetActive(true);
		
		GameManager.Instance.GameStatus = null;
		// CurrentLevel is 1-based, so every Levels lookup below uses Current-1. For example, level
		// 1 reads Levels[0].
		Current = GameManager.Instance.CurrentLevel;
		

		if (Levels[Current-1].isTimeBased == true)
		{
			isTimerEnabled = true;
			Game_Elements.Timer.SetActive(true);
		} else
		{
			isTimerEnabled = false;
			Game_Elements.Timer.SetActive(false);
		}


		
		// PlayerMain must be set before pathAssign and SpawnPlayer, which configure and move it.
		// ActivateLevel fills Objectives and LevelTime, which the log and the timer below then
		// use.
		PlayerMain = vechicles[GameManager.Instance.selectedBicycle];
		
		pathAssign();
		SpawnPlayer();
		ActivateLevel();
		// ShowInstruction sets Time.timeScale to 0. Scaled WaitForSeconds coroutines, such as the
		// snow and speed ones, do not advance until HideInstruction sets it back to 1.
		ShowInstruction();
		
		Debug.Log("objectives total"+Objectives);
		
		if (isTimerEnabled == true) {
			// Ticks once a second until CancelInvoke in OnLevelStatus stops it.
			InvokeRepeating ("GameTimer", 0f, 1f);
		}
		GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text =Preferences.Instance.coinsFunc.ToString();
		GameObject.Find("Alert").GetComponent<UnityEngine.UI.Text>().text =  "Pick Passengers by stoping at nearest station";
	
		ControlsOptions[0].SetActive(true);
		ControlsOptions[1].SetActive(true);

		GameObject.Find ("TrainEngineSound").GetComponent<AudioSource> ().volume = 0.2f;
		 // Start runs before the first Update, so the distance readout has a target station from
		 // the first frame.
		 nextStation = "PickPassengers";
			StartCoroutine (RandomMaxSpeed ());
	}
	int maxSpeedShown;
	IEnumerator enableSnow(){
		yield return new WaitForSeconds (4f);
			snowParticle.SetActive (true);
	}
	public GameObject snowParticle; 
	/// <summary>
	/// Every six seconds this picks one of three speed caps. It stores the slider value in
	/// GameManager.sliderTempNo and shows the matching number, so draw 1 gives 13.5 and shows 80.
	/// It then starts itself again, so it repeats for the life of the scene.
	/// </summary>
	IEnumerator RandomMaxSpeed(){
		yield return new WaitForSeconds (6f);
		int randomNo = Random.Range (0, 3);
		switch (randomNo) {
		case 0:
			GameManager.Instance.sliderTempNo = 21.5f;
			maxSpeedShown = 120;
			break;
		case 1:
			GameManager.Instance.sliderTempNo = 13.5f;
			maxSpeedShown = 80;
			break;
		case 2:
			GameManager.Instance.sliderTempNo = 25.5f;
			maxSpeedShown = 140;
			break;
		case 3:
			GameManager.Instance.sliderTempNo = 25.5f;
			maxSpeedShown = 140;
			break;
		}
		// The label can be absent; the stored slider value is still updated.
		if (GameObject.Find ("MaxSpeed") != null) {
			GameObject.Find ("MaxSpeed").GetComponent<UnityEngine.UI.Text> ().text = "" + maxSpeedShown;

		}
		StartCoroutine (RandomMaxSpeed ());
	}
	/// <summary>
	/// Maps CurrentLevel to a path on the splineMove of PlayerMain's first child. Levels 5 and 6
	/// share path 2, levels 7 and 8 share path 3, and any other level keeps the path already set.
	/// </summary>
	public void pathAssign(){
		
		if (GameManager.Instance.CurrentLevel == 1) {
			
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [0];
		}
		else if (GameManager.Instance.CurrentLevel == 2) {
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [4];
		}
		else if (GameManager.Instance.CurrentLevel == 3) {
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [1];
		} 
		else if (GameManager.Instance.CurrentLevel == 4) {
			
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [5];
		}
		else if (GameManager.Instance.CurrentLevel == 5) {
			
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [2];
		} 
		else if (GameManager.Instance.CurrentLevel == 6) {
			
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [2];
		} 
		else if (GameManager.Instance.CurrentLevel == 7) {
			
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [3];
		} 
		else if (GameManager.Instance.CurrentLevel == 8) {
			
			PlayerMain.transform.GetChild (0).GetComponent<SWS.splineMove> ().pathContainer = path [3];
		}
	}

	/// <summary>
	/// Index 5 is used for level 4, so at least six paths are needed.
	/// </summary>
	public SWS.PathManager[] path;
	public void hornBtn(){
		// The horn only plays when it is not already playing, so repeated presses do not restart
		// it.
		if (!GameObject.Find ("trainsound").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("trainsound").GetComponent<AudioSource> ().Play ();
		}
	}
	public void LightsBtn(){



		// Switches both headlights together. Their state comes from isLightEnabled, not from the
		// lights themselves.
		if (isLightEnabled == false) 
		{
			
			isLightEnabled = true;
			GameObject.Find ("Head Light1").GetComponent<Light> ().enabled = true;
			GameObject.Find ("Head Light2").GetComponent<Light> ().enabled = true;


		} 
			else 
			{
				isLightEnabled = false;
			GameObject.Find ("Head Light1").GetComponent<Light> ().enabled = false;
			GameObject.Find ("Head Light2").GetComponent<Light> ().enabled = false;

		}
	}


	int cameraView=0;
	/// <summary>
	/// cameraView alternates between 1 (only the dashboard camera on) and 0 (only MainCamera on).
	/// CameraEngine is off in both states.
	/// </summary>
	public void cameraSwitchBtn(){
		if (cameraView == 0) {
			cameraView = 1;
			GameObject.Find ("CameraEngine").GetComponent<Camera> ().enabled = false;
			GameObject.Find ("MainCamera").GetComponent<Camera> ().enabled = false;
			GameObject.Find ("CameraDashBoard").GetComponent<Camera> ().enabled = true;
		
		} else if (cameraView == 1) {
			cameraView = 0;
			GameObject.Find ("CameraEngine").GetComponent<Camera> ().enabled = false;
			GameObject.Find ("MainCamera").GetComponent<Camera> ().enabled = true;
			GameObject.Find ("CameraDashBoard").GetComponent<Camera> ().enabled = false;

		}
	}





	string nextStation;
	void Update()
	{
		// An object named nextStation and one named TrainEngine must exist in the scene every frame.
		float distance =Vector3.Distance( GameObject.Find ("TrainEngine").transform.position, GameObject.Find(nextStation).transform.position);
		if (GameObject.Find ("RemainingDist") != null) {
			// CeilToInt rounds up, so a distance of 12.1 shows as 13.
			GameObject.Find ("RemainingDist").GetComponent<UnityEngine.UI.Text> ().text = "   "+Mathf.CeilToInt (distance);
		}
	}

	#region Player Spawining
	void SpawnPlayer()
	{
		Debug.Log ("Current" + Current);
		PlayerMain.transform.position = Levels[Current-1].SpawnPoint.position;
		PlayerMain.transform.rotation= Levels[Current-1].SpawnPoint.rotation;
	}
	#endregion
	
	
	#region Levels
	void ActivateLevel()
	{
		
	
		// Objectives and LevelTime are reloaded from the level's Level_Data. The timer and
		// objective counting change these copies, not the data itself.
		Levels[Current-1].LevelObject.SetActive(true);
		Objectives = Levels[Current - 1].Objective;
		LevelTime = Levels[Current-1].LevelTime;
	}
	 
	public void ShowInstruction()
	{
		Game_Elements.InstructionText.text = Levels[Current - 1].Instruction;
		Game_Elements.Instruction_Panel.SetActive(true);

			Time.timeScale = 0;
		
	}
	public void HideInstruction()
	{
		
			Time.timeScale = 1;
	
		Game_Elements.Instruction_Panel.SetActive(false);
		TrainMainCamera.SetActive (true);
		// Scales the alert in after a two-second delay. When it finishes, iTween calls
		// disablePopup on this object, which shrinks the alert again four seconds later.
		iTween.ScaleTo (GameObject.Find("Alert (1)"), iTween.Hash ("x", 1f,"delay",2f, "time", 1f, "oncomplete", "disablePopup", "oncompletetarget", this.gameObject));

	}
	
	/// <summary>
	/// Counts down while objectives remain and the level is not lost. For example, 75 becomes 74
	/// and shows "01:14". The last 15 seconds turn the text red and start the countdown sound. At 0
	/// it sets "Loose" once; that status then blocks both further decrements and a second call to
	/// OnLevelCheck.
	/// </summary>
	void GameTimer()
	{
		if (LevelTime >= 0 && GameManager.Instance.GameStatus!="Loose" && Objectives>0)
		{
			
			LevelTime --;
		}
		
		
		int minutes = (int)LevelTime / 60;
		
		int seconds = (int) LevelTime % 60;

		Game_Elements.Timer_txt.text =string.Format("{0:00}:{1:00}", minutes, seconds);
		
		if (LevelTime <= 15 && LevelTime >0)
		{
			Game_Elements.Timer_txt.color = Color.red;
			SFX_Elements.CoundDownSFX.SetActive(true);
		}else if(LevelTime == 0 && GameManager.Instance.GameStatus!="Loose" && Objectives>0)
		{
			GameManager.Instance.GameStatus = "Loose";
			SFX_Elements.CoundDownSFX.SetActive(false);
			OnLevelCheck();
		}
	}

	/// <summary>
	/// A win is checked before a loss, so having no objectives left wins even if the status reads
	/// "Loose". With neither true, it only stops the engine sound.
	/// </summary>
	public void OnLevelCheck()
	{
		GameObject.Find ("TrainEngineSound").GetComponent<AudioSource> ().Stop ();
		if (Objectives <= 0)
		{
			SFX_Elements.Background_SFX.SetActive(false);
			SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.LevelCompleteSFX);
			StartCoroutine(OnLevelStatus());
		}
		else if (GameManager.Instance.GameStatus == "Loose")
		{
			SFX_Elements.Background_SFX.SetActive(false);
			SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.LevelFailedSFX);
			StartCoroutine(OnLevelStatus());
		}
		
	}


	/// <summary>
	/// Each call adds 30 coins and completes one objective. The call that brings Objectives to zero
	/// or below marks the win.
	/// </summary>
	public void levelChecking(){
	
		Preferences.Instance.coinsFunc+=30;
		GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text =Preferences.Instance.coinsFunc.ToString();

		GameObject.Find("pickupEffect").GetComponent<ParticleSystem>().Play ();
		Objectives--;
		if (Objectives <= 0)
		{
			
			GameManager.Instance.GameStatus = "win";
			OnLevelCheck();
		}
	}


	public void PickupDestination(){

		// Turning off the pickup trigger stops the station firing again while the stop sequence
		// runs.
		GameObject.Find ("PickPassengers").GetComponent<BoxCollider> ().enabled = false;
		controls.SetActive (false);
		StartCoroutine (disablepick ());
	}
	/// <summary>
	/// After 2 seconds this shows the LevelDestinations entry picked by DestinationCount and hides
	/// it 4 seconds later, then gives back the controls. After the first stop, the distance target
	/// moves to the drop station. Each run completes one objective, and the final one also adds 100
	/// coins.
	/// </summary>
	IEnumerator disablepick(){
		yield return new WaitForSeconds (2f);
		Levels [Current - 1].LevelDestinations [DestinationCount].SetActive (true);
		yield return new WaitForSeconds (4f);
		Levels[Current-1].LevelDestinations[DestinationCount].SetActive(false);
		controls.SetActive (true);

			DestinationCount ++;
		
		if (DestinationCount == 1) {
			nextStation = "DropPassengers";
			iTween.ScaleTo (GameObject.Find("Alert (1)"), iTween.Hash ("x", 1f, "time", 1f, "oncomplete", "disablePopup", "oncompletetarget", this.gameObject));
			GameObject.Find("Alert").GetComponent<UnityEngine.UI.Text>().text =  "Passengers are getting late, drop them on time";
		}
		Objectives--;
		if (Objectives <= 0) {
				
			GameManager.Instance.GameStatus = "win";
			OnLevelCheck ();
			Preferences.Instance.coinsFunc += 100;

			GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text =Preferences.Instance.coinsFunc.ToString();
		}
	}
	IEnumerator disablePopup(){
		yield return new WaitForSeconds (4f);

		iTween.ScaleTo (GameObject.Find("Alert (1)"), iTween.Hash ("x", 0f, "time", 1f, "oncomplete", "", "oncompletetarget", this.gameObject));
	}
		
	void disable(){
		GameManager.Instance.SecondPart = false;
	}
	public void destinationActivated(){
		levelChecking ();
	}
	/// <summary>
	/// Waits 0.2 seconds, then CancelInvoke stops GameTimer. A win unlocks the next level and shows
	/// the final dialog on the last level or the normal one otherwise. The rate dialog appears
	/// while the "rateus" pref is 0, which GetInt also returns when the key is unset. Both outcomes
	/// end with ShowAdOnLevelEnd.
	/// </summary>
	IEnumerator OnLevelStatus()
	{
		yield return new WaitForSeconds(0.2f);
		CancelInvoke();
		
		SFX_Elements.CoundDownSFX.SetActive(false);
		
		if (GameManager.Instance.GameStatus == "Loose")
		{
			// Level Failed
			
			Game_Elements.LevelFailed.SetActive(true);
			
			
		}
		else 
		{


			
			// Level Completed
			UpdateLevel();
			if (Current == Levels.Length)
			{
				
				Game_Elements.FinalComplete.SetActive(true);
				
				
			}
			else
			{
				Game_Elements.LevelComplete.SetActive(true);
			}

			if(PlayerPrefs.GetInt("rateus")==0){
				

				rateusDiag.SetActive(true);
				
				
			}
			
		}
		ShowAdOnLevelEnd(2f);
	}
	
	/// <summary>
	/// Unlocks a level only when the highest unlocked level is finished and it is not the last one.
	/// With 6 levels and Level at 3, finishing level 3 sets Level to 4, while replaying level 2
	/// changes nothing.
	/// </summary>
	void UpdateLevel()
	{
		if (Current == Preferences.Instance.Level && Current < Levels.Length)
		{
			Preferences.Instance.Level++;
		}
	}
	
	#endregion

	#region Controls Functions
	/// <summary>
	/// Time stays frozen while the settings dialog is open. Choosing manual or accelerometer sets
	/// controlNumber to 1 or 2, shows or hides the on-screen controls and resumes time.
	/// </summary>
	public void setttingsButton()
	{
		
		Time.timeScale = 0;
		settingsDiag.SetActive(true);
	}
	
	public void manual()
	{
		Time.timeScale = 1;
		settingsDiag.SetActive(false);
		GameManager.Instance.controlNumber = 1;
		manualControls[0].SetActive(true);
		manualControls[1].SetActive(true);
	}

	public void accelerometer()
	{
		Time.timeScale = 1;
		settingsDiag.SetActive(false);
		GameManager.Instance.controlNumber = 2;
		manualControls[0].SetActive(false);
		manualControls[1].SetActive(false);
	}
	
	/// <summary>
	/// Mutes the engine by setting its volume to 0. ResumeGame restores the 0.2 that Start set.
	/// </summary>
	public void PauseGame()
	{
		
		
			Time.timeScale = 0;
		
		
		pauseDiag.SetActive(true);
		AdManager.Instance.ShowAdMobInterstitial();
		GameObject.Find ("TrainEngineSound").GetComponent<AudioSource> ().volume = 0f;
	}
	public void ResumeGame()
	{
		Time.timeScale = 1;
	
		pauseDiag.SetActive(false);
		GameObject.Find ("TrainEngineSound").GetComponent<AudioSource> ().volume = 0.2f;
	}
	
	public void help()
	{
		ShowInstruction();
		Time.timeScale=0f;
	}

	


	/// <summary>
	/// Time.timeScale is global and carries into the next scene, so it is reset before loading.
	/// CurrentLevel is unchanged, so build index 3 reloads the same level.
	/// </summary>
	public void RetryLevel()
	{
		Time.timeScale = 1;
		
		Game_Elements.LoadingScreen.SetActive(true);
		
		Application.LoadLevel(3);
		
		
	}
	
	/// <summary>
	/// Does nothing on the last level. Otherwise it advances CurrentLevel, which the next scene's
	/// Start reads.
	/// </summary>
	public void NextLevel()
	{
		Time.timeScale = 1;
		if (Current != Levels.Length)
		{
				
			
			Time.timeScale = 1;
			GameManager.Instance.CurrentLevel+=1;
			
			
			 Game_Elements.LoadingScreen.SetActive(true);
		
			Application.LoadLevel(2);
		}
		
	}
	
	/// <summary>
	/// Clears the shared flags before going back to build index 0, where MainMenu.Start resets the
	/// time scale.
	/// </summary>
	public void MainMenu()
	{
		GameManager.Instance.donewithDroping = false;
		GameManager.Instance.isEnableExacavatorControls = false;
		GameManager.Instance.isnotInRange = false;
		Game_Elements.LoadingScreen.SetActive(true);
		Application.LoadLevel(0);
		AdManager.Instance.ShowAdMobInterstitial();
	}
	
	/// <summary>
	/// Start shows options 0 and 1. The first press shows them again and hides option 2, and each
	/// press after that swaps the two sets.
	/// </summary>
	public 	void controlSwitch(){
		if(defaultControls==false){
			defaultControls = true;
			ControlsOptions[2].SetActive(false);
			ControlsOptions[0].SetActive(true);
			ControlsOptions[1].SetActive(true);
		}
		else if (defaultControls == true) {
			defaultControls = false;
			ControlsOptions[2].SetActive(true);
			ControlsOptions[0].SetActive(false);
			ControlsOptions[1].SetActive(false);
		}


	}
	#endregion
	
	
	//rcc controlls
	
	public void exacavatorControls(){

		
		// Toggles the panel between two local positions that are mirror images in x, and hides or
		// shows the RCCCanvas to match. When switching off while GameManager.isnotInRange is
		// false, the Exacavator button is disabled.
		if (iscontrolsActive == false) {

			iscontrolsActive = true;
			GameManager.Instance.isEnableExacavatorControls = true;
			exacavator_controls.transform.localPosition = new Vector3 (-962.4861f, -853.7f, 0.9920137f);
			GameObject.Find ("RCCCanvas").GetComponent<Canvas> ().enabled = false;
			

		} else {
			GameManager.Instance.isEnableExacavatorControls = false;
			if (!GameManager.Instance.isnotInRange) {
				GameObject.Find ("Exacavator").GetComponent<UnityEngine.UI.Button> ().interactable = false;
			}
			iscontrolsActive = false;
			exacavator_controls.transform.localPosition = new Vector3 (962.4861f, -853.7f, 0.9920137f);
			GameObject.Find ("RCCCanvas").GetComponent<Canvas> ().enabled=true;

		}
	}
	/// <summary>
	/// Levels 1, 3, 5, 6 and 8 use level material 0, and levels 2, 4 and 7 use material 1.
	/// </summary>
	void levelMaterialsActivation(){
		if (GameManager.Instance.CurrentLevel == 1
			|| GameManager.Instance.CurrentLevel == 3
			|| GameManager.Instance.CurrentLevel == 5
			|| GameManager.Instance.CurrentLevel == 6
			|| GameManager.Instance.CurrentLevel == 8
		) {

			levelMaterials [0].SetActive (true);
		}
		if (GameManager.Instance.CurrentLevel == 2
			|| GameManager.Instance.CurrentLevel == 4
			|| GameManager.Instance.CurrentLevel == 7)
		
		{
			levelMaterials [1].SetActive (true);
		}



	}
		
	bool levelEnded = false;
	int coinsArr = 0;
	/// <summary>
	/// levelEnded is only ever set to true in this class, so the ad is scheduled at most once per
	/// scene load. showAd waits the delay in scaled time, shows the interstitial and freezes time.
	/// </summary>
	void ShowAdOnLevelEnd(float delay)
	{
		if (!levelEnded)
		{
			levelEnded = true;
			StartCoroutine(showAd(delay));
		}
	}
	
	IEnumerator showAd(float delay)
	{
		yield return new WaitForSeconds(delay);
		AdManager.Instance.ShowAdMobInterstitial();
		Time.timeScale = 0;
	}




}
