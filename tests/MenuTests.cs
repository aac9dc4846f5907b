using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsTheBalanceOpensPagesAndLoadsTheVehicles ()
	{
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
		string output = Game.Play (0, "send MainMenu Exit\nshow\n");

		Assert.EndsWith ("[quit]", output.Trim ());
	}
}
