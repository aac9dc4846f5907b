/*
 * Plays train levels in scene 3 and checks the timer, speed, station, coin and hazard rules, the
 * level buttons and what the end screens save. Waits are in game seconds, and time stays frozen
 * until Start hides the instruction, so Start comes before any wait meant to move the train. Each
 * piece of split output holds one show plus what is logged after it until the next show. A test
 * reuses one preferences file when a later run must see what an earlier one saved.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrainLevelTests
{
	const string Start = Game.Start;
	/// <summary>
	/// Taking both coins completes a level's objectives; the 0.3 s wait lets the end screen appear.
	/// </summary>
	const string BothCoins = "touch Train0 Coin1\ntouch Train0 Coin2\nwait 0.3\n";

	[Fact]
	public void TheChosenVehicleAndLevelStartFrozenUntilTheInstructionIsHidden ()
	{
		// prev wraps to the last vehicle, so Train2 stands at x -20 and Train0 is absent; the
		// first show is still frozen with 00:59 on the clock.
		string output = Game.Play (1, "send Selection bicycleNavigation prev\nsend Selection next\nsend LevelSelect PlayLevel 2\nsend LevelSelect nextBtn\nwait 0.5\nshow\n" + Start + "wait 4.1\nshow\nwait 4\n", Game.Prefs ("coins=70"));
		string[] screens = output.Split ("[screen]");

		Assert.Contains ("timeScale 0", screens [1]);
		Assert.Contains ("Instruction \"Level 2: pick the passengers up", screens [1]);
		Assert.Contains ("Timer \"00:59\"", screens [1]);
		Assert.Contains ("coin \"70\"", screens [1]);
		Assert.Contains ("Alert \"Pick Passengers by stoping at nearest station\"", screens [1]);
		Assert.Null (GameObject.Find ("Train0"));
		Assert.Equal (-20f, GameObject.Find ("Train2").transform.position.x);
		Assert.NotNull (GameObject.Find ("Level-2"));
		Assert.Same (GameObject.Find ("Path4").GetComponent<SWS.PathManager> (), Game.Get<SWS.splineMove> ("TrainEngine").pathContainer);
		Assert.Equal (1f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("MainCamera"));
		// The skybox name holds its number after three characters; snow shows only for numbers 0,
		// 3 and 7.
		int sky = int.Parse (RenderSettings.skybox.name.Substring (3));
		Assert.Equal (sky == 0 || sky == 3 || sky == 7, screens [2].Contains ("\nSnow"));
		Assert.Contains ("\nAlert (1)\n", screens [2]);
		// By the second show Alert (1) is up, and 4 s later it has shrunk to zero width.
		Assert.Equal (0f, GameObject.Find ("Alert (1)").transform.localScale.x);

		// Scene 3 played without choosing a level has no Timer.
		Game.Play (3, "");
		Assert.Null (GameObject.Find ("Timer"));
	}

	[Fact]
	public void TheSpeedSliderDrivesTheTrainAndStopsIt ()
	{
		// Slider 10 gives 56 or 57 km/h after 5 s, with 100 or 101 left to go.
		string output = Game.Play (3, Start + "wait 1.2\nset SliderForTrainSpeed 10\nwait 5\nshow\nset SliderForTrainSpeed 0\nwait 2.1\nshow\nwait 1\nshow\n");
		string[] screens = output.Split ("[screen]");

		Assert.Matches ("Speed \"  5[67] km/h\" green", screens [1]);
		Assert.Matches ("RemainingDist \"   10[01]\"", screens [1]);
		Assert.Contains ("TrainEngineSound playing", screens [1]);
		Assert.DoesNotContain ("TrainEngineSound playing", screens [2]);
		// Screen 3 must start with the TrainEngine line of screen 2, so the train has stopped.
		string engine = screens [2].Substring (screens [2].IndexOf ("  TrainEngine at"));
		Assert.StartsWith (engine.Remove (engine.IndexOf ('\n')), screens [3].Substring (screens [3].IndexOf ("  TrainEngine at")));
	}

	[Fact]
	public void DrivingOverTheSpeedLimitLosesTheLevel ()
	{
		// Slider 30 passes each limit shown (80, 120 or 140), turns the speed red, shows the
		// warning and fails within 2.5 s.
		string output = Game.Play (3, Start + "wait 6.1\nset SliderForTrainSpeed 30\nwait 1\nshow\nwait 2.5\n");

		Assert.Matches ("MaxSpeed \"(80|120|140)\"", output);
		Assert.Contains ("\nwarningalert \"\"", output);
		Assert.Matches ("Speed \"  [0-9]+ km/h\" red", output);
		Assert.NotNull (GameObject.Find ("LevelFailed"));
	}

	[Fact]
	public void PickingUpAndDroppingThePassengersWinsTheLevel ()
	{
		string prefs = Game.Prefs ("coins=10");
		// Level 1 played straight: boarding takes 2.1 s with Controls hidden and the station's
		// collider off, then 350 remain. Dropping them wins; 10 coins plus 100 give 110, saved,
		// Level rises to 2 and time freezes.
		string output = Game.Play (3, Start + "touch TrainEngine PickPassengers\nwait 2.1\nshow\nwait 4\nshow\ntouch TrainEngine DropPassengers\nwait 6.3\nshow\nwait 2\n", prefs);
		string[] screens = output.Split ("[screen]");

		Assert.Contains ("\nPassengers-1-1", screens [1]);
		Assert.DoesNotContain ("\nControls", screens [1]);
		Assert.Contains ("PickPassengers at (150, 0, 0) BoxCollider off", screens [1]);
		Assert.DoesNotContain ("\nPassengers-1-1", screens [2]);
		Assert.Contains ("\nControls", screens [2]);
		Assert.Contains ("Alert \"Passengers are getting late, drop them on time\"", screens [2]);
		Assert.Contains ("RemainingDist \"   350\"", screens [2]);
		Assert.Contains ("[sound] FX LevelComplete", screens [2]);
		Assert.Contains ("\nLevelComplete", screens [3]);
		Assert.Contains ("\nRateUs", screens [3]);
		Assert.Contains ("coin \"110\"", screens [3]);
		Assert.Contains ("coins=110", File.ReadAllText (prefs));
		Assert.Equal (2, Preferences.Instance.Level);
		Assert.Contains ("[ad] AdMob interstitial", screens [3]);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void LeavingAStationAtSpeedLosesTheLevel ()
	{
		// Leaving the station while the slider still asks for speed 10 fails the level.
		Game.Play (3, Start + "wait 1.2\nset SliderForTrainSpeed 10\ntouch TrainEngine PickPassengers\nleave TrainEngine PickPassengers\nwait 0.3\n");

		Assert.NotNull (GameObject.Find ("LevelFailed"));
	}

	[Fact]
	public void TheTimerCountsDownTurnsRedAndLosesAtZero ()
	{
		// The clock starts at 00:59, so after 44 s it reads 00:15 in red, and 15.3 s more runs it
		// out.
		string output = Game.PlayLevel (2, Start + "wait 44\nshow\nwait 15.3\n");

		Assert.Contains ("Timer \"00:15\" red", output);
		Assert.Contains ("\nCountDown", output);
		Assert.Contains ("[sound] FX LevelFailed", output);
		Assert.NotNull (GameObject.Find ("LevelFailed"));
	}

	[Fact]
	public void TheTimerLosesNothingOnceTheObjectivesAreDone ()
	{
		// With both coins taken, 61 s passes the time limit without a loss.
		string output = Game.PlayLevel (2, Start + BothCoins + "wait 61\n");

		Assert.DoesNotContain ("LevelFailed", output);
		Assert.Null (GameObject.Find ("LevelFailed"));
	}

	[Fact]
	public void ACoinPaysThirtyAndCountsAnObjective ()
	{
		string prefs = Game.Prefs ("coins=5");
		// 5 coins plus 30 give 35, written to the file; the pickup effect moves to x 100.
		string output = Game.Play (3, Start + "touch Train0 Coin1\nwait 0.1\n", prefs);

		Assert.Contains ("[sound] coinsSound", output);
		Assert.Contains ("[particles] pickupEffect", output);
		Assert.Equal ("35", Game.Get<Text> ("coin").text);
		Assert.Contains ("coins=35", File.ReadAllText (prefs));
		Assert.Null (GameObject.Find ("Coin1"));
		Assert.Equal (100f, GameObject.Find ("pickupEffect").transform.position.x);
		Assert.Equal (1, Game.Get<LevelManager> ("GameManager").Objectives);
	}

	[Theory]
	[InlineData ("Hurdle")]
	[InlineData ("Truck")]
	[InlineData ("Water")]
	public void HittingAHazardLosesTheLevel (string hazard)
	{
		// Each hazard fails level 1 and leaves the saved Level at 1.
		Game.Play (3, Start + "touch Train0 " + hazard + "\nwait 0.3\n");

		Assert.NotNull (GameObject.Find ("LevelFailed"));
		Assert.Null (GameObject.Find ("LevelComplete"));
		Assert.Equal (1, Preferences.Instance.Level);
	}

	[Fact]
	public void OnlyBeatingTheHighestUnlockedLevelUnlocksTheNext ()
	{
		// With Level=3, winning level 2 keeps 3 and winning level 3 raises it to 4; winning level
		// 8 keeps 8 and shows FinalComplete instead.
		string prefs = Game.Prefs ("Level=3");
		Game.PlayLevel (2, Start + BothCoins, prefs);
		Assert.Equal (3, Preferences.Instance.Level);

		Game.PlayLevel (3, Start + BothCoins, prefs);
		Assert.Equal (4, Preferences.Instance.Level);
		Assert.NotNull (GameObject.Find ("LevelComplete"));

		Game.PlayLevel (8, Start + BothCoins, Game.Prefs ("Level=8"));
		Assert.Equal (8, Preferences.Instance.Level);
		Assert.NotNull (GameObject.Find ("FinalComplete"));
		Assert.Null (GameObject.Find ("LevelComplete"));
	}

	[Fact]
	public void TheLevelButtonsWork ()
	{
		// Screens are: 1 after horn, lights and camera; 2 settings; 3 accelerometer; 4 two control
		// switches; 5 paused; 6 resumed then help.
		string output = Game.Play (3, Start + "send GameManager hornBtn\nsend GameManager hornBtn\nsend GameManager LightsBtn\nsend GameManager cameraSwitchBtn\nshow\n"
			+ "send GameManager setttingsButton\nshow\nsend GameManager accelerometer\nshow\nsend GameManager controlSwitch\nsend GameManager controlSwitch\nshow\n"
			+ "send GameManager PauseGame\nshow\nsend GameManager ResumeGame\nsend GameManager help\nshow\n");
		string[] screens = output.Split ("[screen]");

		// Two horn presses log trainsound just once.
		Assert.Single (Regex.Matches (output, @"\[sound\] trainsound"));
		Assert.Contains ("\nHead Light1\n", screens [1]);
		Assert.Contains ("MainCamera Camera off", screens [1]);
		Assert.Contains ("\n  CameraDashBoard\n", screens [1]);
		Assert.Contains ("timeScale 0", screens [2]);
		Assert.Contains ("\nSettings", screens [2]);
		Assert.Contains ("timeScale 1", screens [3]);
		Assert.DoesNotContain ("\nSettings", screens [3]);
		Assert.DoesNotContain ("\nSteerLeft", screens [3]);
		// Accelerometer closes settings, resumes time, hides the steering buttons and sets
		// controlNumber 2.
		Assert.Equal (2, GameManager.Instance.controlNumber);
		Assert.Contains ("\nTiltInfo", screens [4]);
		Assert.DoesNotContain ("\nSteerRight", screens [4]);
		Assert.Contains ("timeScale 0", screens [5]);
		Assert.Contains ("\nPause", screens [5]);
		Assert.Contains ("[ad] AdMob interstitial", screens [4]);
		// Pause sets the engine volume to 0 and resume to 0.2; help then freezes time again and
		// shows the level 1 instruction.
		Assert.Contains ("TrainEngineSound volume 0\n", screens [5]);
		Assert.Contains ("TrainEngineSound volume 0.2\n", screens [6]);
		Assert.Contains ("timeScale 0", screens [6]);
		Assert.Contains ("\nInstruction \"Level 1", screens [6]);

		// Settings then manual returns controlNumber to 1 and brings the steering buttons back.
		Game.Play (3, "send GameManager setttingsButton\nsend GameManager manual\n");
		Assert.Equal (1, GameManager.Instance.controlNumber);
		Assert.NotNull (GameObject.Find ("SteerLeft"));
	}

	[Fact]
	public void TheLevelEndButtonsRetryGoOnOrLeave ()
	{
		// Retry on level 5 reloads scene 3, so it loads twice and Level-5 is still there.
		string retry = Game.PlayLevel (5, Start + "send GameManager RetryLevel\nwait 0.1\n");
		Assert.Equal (2, retry.Split ("[scene] 3").Length - 1);
		Assert.NotNull (GameObject.Find ("Level-5"));

		// NextLevel from scene 3 played straight loads level select; on level 8 the output holds
		// one scene-2 line only.
		Assert.Contains ("[scene] 2", Game.Play (3, Start + "send GameManager NextLevel\n"));
		Assert.Single (Regex.Matches (Game.PlayLevel (8, Start + "send GameManager NextLevel\n"), @"\[scene\] 2"));

		// Leaving with the excavator panel on shows an ad, loads scene 0 and clears
		// isEnableExacavatorControls.
		string leave = Game.Play (3, "send GameManager exacavatorControls\nsend GameManager MainMenu\n");
		Assert.Contains ("[ad] AdMob interstitial", leave);
		Assert.Contains ("[scene] 0", leave);
		Assert.False (GameManager.Instance.isEnableExacavatorControls);
	}

	[Fact]
	public void RatingStoresTheAnswerAndTheDialogStaysAway ()
	{
		string prefs = Game.Prefs ();
		// Rating opens the store page, closes the dialog and saves rateus=2, so a later win on the
		// same file shows no dialog; laterBtn closes it as well.
		string output = Game.Play (3, Start + BothCoins + "send RateUs rateusBtn\n", prefs);
		Assert.Contains ("[url] https://play.google.com/store/apps/details?id=com.example.indian.railway.train.simulator", output);
		Assert.Null (GameObject.Find ("RateUs"));
		Assert.Contains ("rateus=2", File.ReadAllText (prefs));

		Game.Play (3, Start + BothCoins, prefs);
		Assert.Null (GameObject.Find ("RateUs"));

		Game.Play (3, Start + BothCoins + "send RateUs laterBtn\n");
		Assert.Null (GameObject.Find ("RateUs"));
	}
}
