/*
 * Drives the game scene through Game.Play and Game.PlayLevel and checks the excavator panel, the
 * hook and crane pick-and-drop rules per level, the bike control hub, walking passengers and the
 * wheels. Output is split on "[screen]": piece 0 holds what is logged before the first show, and
 * piece n holds the nth show plus whatever is logged after it until the next one. State left by
 * the last run is then read through GameObject.Find and GameManager.Instance.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExcavatorBikeSceneryTests
{
	const string Start = Game.Start;

	/// <summary>
	/// True only when an active object of that name exists after the run.
	/// </summary>
	static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void TheExcavatorPanelSlidesInAndOut ()
	{
		// The first toggle slides the panel to x -962.49 and turns the RCCCanvas canvas off; the
		// second slides it back to 962.49, shows that canvas and leaves the flag false.
		string output = Game.Play (3, Start + "send GameManager exacavatorControls\nshow\nsend GameManager exacavatorControls\nshow\n");
		string[] screens = output.Split ("[screen]");

		Assert.Contains ("ExcavatorControls at (-962.49, -853.7, 0.99)", screens [1]);
		Assert.Contains ("RCCCanvas Canvas off", screens [1]);
		Assert.Contains ("ExcavatorControls at (962.49, -853.7, 0.99)", screens [2]);
		Assert.Contains ("RCCCanvas\n", screens [2]);
		Assert.Contains ("Exacavator locked", screens [2]);
		Assert.False (GameManager.Instance.isEnableExacavatorControls);
	}

	[Fact]
	public void TheHookPicksSandAndDumpsItOnLevelOne ()
	{
		// With the top slider at 10 the hook takes sand, and 0.3 s later the sliders sit at 7, 25
		// and -4 while the fader is still partway. Two seconds on the fader is clear, and dumping
		// at 70 on DumpBounds hides level1Mat and wins.
		string output = Game.Play (3, Start + "set SliderToolTop 10\ntouch Hook Sand\nwait 0.3\nshow\nwait 2\nshow\nset SliderToolTop 70\ntouch Hook DumpBounds\nwait 0.3\n");
		string[] screens = output.Split ("[screen]");

		// Piece 0 ends at the first show, so the pick sound comes with the touch itself.
		Assert.Contains ("[sound] pickdropmp3", screens [0]);
		Assert.Contains ("SliderToolBase slider 7\nSliderToolMiddle slider 25\nSliderToolTop slider -4", screens [1]);
		Assert.Matches ("Fader image blank alpha 0\\.[1-9]", screens [1]);
		Assert.Contains ("\nlevel1Mat\n", screens [1]);
		Assert.Contains ("Pile scale (0.4, 0.4, 0.4)", screens [1]);
		Assert.Contains ("coin \"30\"", screens [1]);
		Assert.Contains ("Fader image blank alpha 0\n", screens [2]);
		Assert.False (Game.Get<MeshRenderer> ("level1Mat").enabled);
		Assert.True (Shown ("LevelComplete"));
	}

	[Fact]
	public void WhereTheSandGoesDependsOnTheLevel ()
	{
		// Scene 3 played straight runs level 1, where one sand pick already counts two objectives.
		Game.Play (3, Start + "set SliderToolTop 20\ntouch Hook Sand\nwait 0.1\n");
		Assert.Equal (2, Game.Get<LevelManager> ("GameManager").Objectives);

		// On level 3 the load must reach TruckLoadingArea before DumpBounds; that order sets
		// donewithDroping and wins.
		Game.PlayLevel (3, Start + "touch Hook Sand\nleave Hook Sand\nset SliderToolTop 70\ntouch Hook TruckLoadingArea\nwait 0.3\ntouch Hook DumpBounds\nwait 0.3\n");
		Assert.True (GameManager.Instance.donewithDroping);
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("LevelFailed"));

		// On level 6, lifting the sand to 70 fails the level, and the pick-drop sound plays twice.
		string output = Game.PlayLevel (6, Start + "touch Hook Sand\nwait 0.1\nshow\nset SliderToolTop 70\nwait 0.3\n");
		Assert.Contains ("\nlevel1Mat\n", output);
		Assert.Contains ("  Pile\n", output);
		Assert.True (Shown ("LevelFailed"));
		Assert.Equal (2, output.Split ("[sound] pickdropmp3").Length - 1);
	}

	[Fact]
	public void TheCraneCarriesBricksToTheDumpOnLevelTwo ()
	{
		// On level 2 the crane swaps the two brick bars for CarriedBricks and counts one
		// objective.
		Game.PlayLevel (2, Start + "touch CraneHook Bricks\nwait 0.1\n");
		Assert.True (Shown ("CarriedBricks"));
		Assert.False (Shown ("BrickBar1") || Shown ("BrickBar2"));
		Assert.Equal (1, Game.Get<LevelManager> ("GameManager").Objectives);

		Game.PlayLevel (2, Start + "touch CraneHook Bricks\nleave CraneHook Bricks\nset SliderToolTop 70\ntouch CraneHook DumpBounds\nwait 0.3\n");
		Assert.False (Shown ("CarriedBricks"));
		Assert.True (Shown ("LevelComplete"));
	}

	[Fact]
	public void BricksGoOnTheTruckFromLevelFour ()
	{
		// From level 4 bricks need TruckLoadingArea before DumpBounds; going straight to the dump
		// fails.
		Game.PlayLevel (4, Start + "touch CraneHook Bricks\nleave CraneHook Bricks\nset SliderToolTop 70\ntouch CraneHook TruckLoadingArea\nwait 0.3\ntouch CraneHook DumpBounds\nwait 0.3\n");
		Assert.True (GameManager.Instance.donewithDroping);
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("LevelFailed"));

		string output = Game.PlayLevel (4, Start + "touch CraneHook Bricks\nleave CraneHook Bricks\nset SliderToolTop 70\ntouch CraneHook DumpBounds\nwait 0.3\n");
		Assert.True (Shown ("LevelFailed"));
		Assert.Equal (2, output.Split ("[sound] pickdropmp3").Length - 1);
	}

	[Fact]
	public void TheBikeControlsFeedTheControlHub ()
	{
		// hub[i] is the state at the i-th of eleven shows: race, race plus reverse, release, 0.3 s
		// later, brake plus right, release, tilt, then the R, RightShift and C keys and one more
		// show.
		string output = Game.Play (3, Start + "send Controls raceButtonDown\nshow\nsend Controls reverseButtonDown\nshow\nsend Controls raceButtonup\nsend Controls reverseButtomup\nshow\nwait 0.3\nshow\n"
			+ "send Controls brakeButtonDown\nsend Controls rightButtonDown\nwait 0.2\nshow\nsend Controls brakeButtomup\nsend Controls rightButtomup\nshow\n"
			+ "send GameManager accelerometer\ntilt 0.2\nshow\ntilt -0.5\nkey R\nshow\nkey RightShift\nshow\nkey C\nshow\nshow\n");
		string[] hub = Regex.Matches (output, "gameScenario \\((.*)\\)\nrigid_bike \\((.*)\\)").Select (m => m.Groups [1].Value + ", " + m.Groups [2].Value).ToArray ();

		Assert.StartsWith ("Vertical 0.37, Horizontal 0, rearBrakeOn False", hub [0]);
		Assert.EndsWith ("brakes off", hub [0]);
		// Reverse on top of race raises Vertical from 0.37 to 0.96 and puts the brakes on.
		Assert.StartsWith ("Vertical 0.96", hub [1]);
		Assert.EndsWith ("brakes on", hub [1]);
		Assert.StartsWith ("Vertical 0, Horizontal 0, rearBrakeOn True", hub [2]);
		Assert.EndsWith ("brakes off", hub [2]);
		Assert.Contains ("rearBrakeOn False", hub [3]);
		Assert.StartsWith ("Vertical 0, Horizontal 1, rearBrakeOn True", hub [4]);
		Assert.StartsWith ("Vertical 0, Horizontal 0, rearBrakeOn False", hub [5]);
		// A tilt of 0.2 reads as 0.6, while -0.5 reads as -1, so Horizontal is held at -1.
		Assert.StartsWith ("Vertical 0, Horizontal 0.6,", hub [6]);
		Assert.Contains ("Horizontal -1, rearBrakeOn False, restartBike True, fullRestartBike False, reverse False", hub [7]);
		// Each key flag holds only at the show right after its key; by the last show reverse is
		// false again.
		Assert.Contains ("restartBike False, fullRestartBike True, reverse False", hub [8]);
		Assert.Contains ("restartBike False, fullRestartBike False, reverse True", hub [9]);
		Assert.Contains ("reverse False", hub [10]);
	}

	[Fact]
	public void PassengersWalkWheelsSpinAndLoadingScreensShowASprite ()
	{
		// The passenger's z moves 0.8 between two shows one second apart.
		string output = Game.Play (2, "send LevelSelect nextBtn\nwait 0.2\nshow\nwait 0.3\n" + Start + "touch TrainEngine PickPassengers\nwait 2.1\nshow\nwait 1\nshow\n");
		float[] steps = Regex.Matches (output, "  Passenger at \\(150, 0, ([0-9.]+)\\)").Select (m => float.Parse (m.Groups [1].Value)).ToArray ();
		Assert.Equal (0.8f, steps [1] - steps [0], 1);
		Assert.Matches ("LoadingScreen image Loading[01]", output);

		MeshRenderer wheels = Game.Get<MeshRenderer> ("Wheels");
		// Wheels scroll their texture only while startWheelSpining is set: offset y is -0.3 times
		// Time.time, and 0.3 times Time.time once wheelSpiningDirecton is true.
		Engine.Frame ();
		Assert.Equal (0f, wheels.material.mainTextureOffset.y);
		GameManager.Instance.startWheelSpining = true;
		Engine.Frame ();
		Assert.Equal (-0.3f * Time.time, wheels.material.mainTextureOffset.y, 4);
		GameManager.Instance.wheelSpiningDirecton = true;
		Engine.Frame ();
		Assert.Equal (0.3f * Time.time, wheels.material.mainTextureOffset.y, 4);
	}
}
