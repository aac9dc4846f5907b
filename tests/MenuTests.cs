/*
 * Runs the menu scenes, numbered 0, 1, 2 and 4, whose objects are MainMenu, Selection, LevelSelect
 * and Shop, and checks the logged URLs, ads, scene loads and quits along with the UI texts left
 * behind. Coins and unlocks come from a preferences file; a test that plays twice passes the same
 * file, so the second run sees what the first one saved.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsTheBalanceOpensPagesAndLoadsTheVehicles ()
	{
		// A send to an object that isn't active logs an error and the run goes on to the next
		// PlayBtn, which loads scene 1.
		string output = Game.Play (0, "show\nsend MainMenu RateUsBtn\nsend MainMenu TwitterBtn\nsend Nobody PlayBtn\nsend MainMenu PlayBtn\n", Game.Prefs ("coins=250"));

		Assert.Contains ("coin \"250\"", output);
		Assert.Contains ("[url] https://play.google.com/store/apps/details?id=com.example.indian.railway.train.simulator", output);
		Assert.Contains ("[url] https://twitter.com/example_studio", output);
		Assert.Contains ("[error] no active object Nobody", output);
		Assert.Contains ("[scene] 1", output);
	}

	[Fact]
	public void ExitQuitsTheGame ()
	{
		// Nothing is logged after the quit line, not even by the show that follows Exit.
		string output = Game.Play (0, "send MainMenu Exit\nshow\n");

		Assert.EndsWith ("[quit]", output.Trim ());
	}
}

public class VehicleTests
{
	[Fact]
	public void BrowsingMovesTheCameraShowsThePriceAndTheAdOncePerVisit ()
	{
		// next, next, prev ends on vehicle 1 with the camera at x 207.7, yet the ad is logged only
		// once.
		string output = Game.Play (1, "send Selection bicycleNavigation next\nwait 1.5\nsend Selection bicycleNavigation next\nsend Selection bicycleNavigation prev\nwait 1.5\n");

		Assert.Single (Regex.Matches (output, @"\[ad\] HeyZap"));
		Assert.Equal (207.7f, GameObject.Find ("Camera").transform.position.x, 2);
		Assert.Equal ("500", Game.Get<Text> ("Price").text);
		Assert.NotNull (GameObject.Find ("Buy"));
		Assert.Null (GameObject.Find ("Play"));
		Assert.Equal (1, GameManager.Instance.selectedBicycle);
	}

	[Fact]
	public void BrowsingWrapsAtBothEnds ()
	{
		// prev from the first vehicle wraps to the last, priced 1000; next from there wraps back
		// to the free first one.
		Game.Play (1, "send Selection bicycleNavigation prev\n");
		Assert.Equal ("1000", Game.Get<Text> ("Price").text);

		Game.Play (1, "send Selection bicycleNavigation prev\nsend Selection bicycleNavigation next\n");
		Assert.Equal ("0", Game.Get<Text> ("Price").text);
		Assert.NotNull (GameObject.Find ("Play"));
	}

	[Fact]
	public void BuyingUnlocksTheVehicleForGood ()
	{
		string prefs = Game.Prefs ("coins=600");
		// 600 coins less the 500 price leave 100; the second run on the same file finds vehicle 1
		// bought and the balance unchanged.
		Game.Play (1, "send Selection bicycleNavigation next\nsend Selection buyButton\n", prefs);
		Assert.Equal ("100", Game.Get<Text> ("coin").text);
		Assert.NotNull (GameObject.Find ("Play"));

		Game.Play (1, "send Selection bicycleNavigation next\n", prefs);
		Assert.Equal ("100", Game.Get<Text> ("coin").text);
		Assert.NotNull (GameObject.Find ("Play"));
		Assert.Null (GameObject.Find ("Buy"));
	}

	[Fact]
	public void BuyingWithTooFewCoinsChangesNothing ()
	{
		// 999 coins are one short of the last vehicle's 1000, so neither the balance nor Dinosour3
		// changes.
		Game.Play (1, "send Selection bicycleNavigation prev\nsend Selection buyButton\n", Game.Prefs ("coins=999"));

		Assert.Equal ("999", Game.Get<Text> ("coin").text);
		Assert.Equal (999, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (0, Preferences.Instance.Dinosour3);
		Assert.NotNull (GameObject.Find ("Buy"));
	}

	[Fact]
	public void ChoosingShowsTheLoadingScreenAndGoesOnToTheLevels ()
	{
		// A Loading0 or Loading1 sprite shows before next loads scene 2; back loads scene 0.
		string output = Game.Play (1, "send Selection bicycleNavigation next\nsend Selection selectBicycle\nshow\nsend Selection next\n");

		Assert.Matches ("LoadingScreen image Loading[01]", output);
		Assert.Contains ("[scene] 2", output);
		Assert.Equal (1, GameManager.Instance.selectedBicycle);
		Assert.Contains ("[scene] 0", Game.Play (1, "send Selection back\n"));
	}
}

public class LevelSelectTests
{
	[Fact]
	public void LevelsPastTheUnlockedOnesAreLockedAndTheChosenOneIsPlayed ()
	{
		// With Level=3 saved, level 3 opens and level 4 stays locked; only Desc3 is shown.
		string output = Game.Play (2, "send LevelSelect PlayLevel 3\nsend LevelSelect nextBtn\nwait 0.4\nshow\nwait 0.2\n", Game.Prefs ("Level=3", "coins=40"));
		string screen = output.Substring (output.IndexOf ("[screen]"));

		Assert.Contains ("Level3\n", screen);
		Assert.Contains ("Level4 locked", screen);
		Assert.Contains ("Desc3", screen);
		Assert.DoesNotContain ("Desc1", screen);
		Assert.Contains ("coin \"40\"", screen);
		// Cutting the text at the scene-3 line means the loading screen must come before that
		// load.
		Assert.Contains ("LoadingScreen", screen.Remove (screen.IndexOf ("[scene] 3")));
		Assert.Equal (3, GameManager.Instance.CurrentLevel);
	}

	[Fact]
	public void BackGoesToTheVehiclesAndQuitQuits ()
	{
		Assert.Contains ("[scene] 1", Game.Play (2, "send LevelSelect BackBtn\n"));
		Assert.Contains ("[quit]", Game.Play (2, "send LevelSelect GameQuit\n"));
	}
}

public class GroupShopTests
{
	[Fact]
	public void BrowsingForwardStopsAtTheLastGroupAndBuyingUnlocks ()
	{
		string prefs = Game.Prefs ("coins=1500");
		// The buy on Group2 takes 1200 of the 1500 coins; two more navNext stop on Group3, whose
		// 2000 price is out of reach with 300.
		Game.Play (4, "send Shop navNext\nsend Shop buyButton\nsend Shop navNext\nsend Shop navNext\nsend Shop buyButton\n", prefs);

		Assert.NotNull (GameObject.Find ("Group3"));
		Assert.Null (GameObject.Find ("Group2"));
		Assert.Equal ("2000", Game.Get<Text> ("Price").text);
		Assert.Equal ("300", Game.Get<Text> ("coin").text);
		Assert.NotNull (GameObject.Find ("Buy"));
		Assert.Equal (0, Preferences.Instance.Dinosour3);

		// A new run on the same file finds Group2 bought, so Play shows, sets Dinosour2 to 2 and
		// loads scene 2.
		string output = Game.Play (4, "send Shop navNext\nshow\nsend Shop PlayBtn\n", prefs);
		Assert.Contains ("  Play", output);
		Assert.Equal (2, Preferences.Instance.Dinosour2);
		Assert.Contains ("[scene] 2", output);
	}

	[Fact]
	public void BackGoesToTheVehiclesAndQuitQuits ()
	{
		Assert.Contains ("[scene] 1", Game.Play (4, "send Shop BackBtn\n"));
		Assert.Contains ("[quit]", Game.Play (4, "send Shop GameQuit\n"));
	}
}
