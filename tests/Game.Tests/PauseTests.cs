/*
 * Checks the pause menu during a run. The constructor loads the scene, starts a run and sets its
 * score, distance and coins, and each test then pauses with back.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	MenuPause Pause { get { return GameScene.Menus.PauseMenu; } }

	public PauseTests()
	{
		GameScene.Reset();
		GameScene.Later();
		GameScene.Load();
		Program.Run("tap btn_Screen");
		GameData.ScoreThisRun = 12345.4f;
		GameData.DistanceThisRun = 2345;
		GameData.CoinsCollectedOnRun = 1234;
	}

	[Fact]
	public void BackPausesRunAndShowsFigures()
	{
		Program.Run("back");
		Assert.Equal("PauseMenu", GameScene.Top);
		Assert.Equal(GameState.Pause, GameData.GameState);
		// The score of 12,345.4 is shown without its fraction, with separators.
		Assert.Equal("12,345", Pause.ScoreLabel.text);
		Assert.Equal("2,345", Pause.DistanceLabel.text);
		Assert.Equal("1,234", Pause.CoinsLabel.text);
	}

	[Theory]
	[InlineData("back")]
	[InlineData("tap ResumeButton")]
	public void ResumeReturnsToRunAfterCountdown(string command)
	{
		Program.Run("back");
		// Resuming shows the play menu at once. The state stays paused through a countdown that
		// ends between 1.9 s and 2.1 s.
		Program.Run(command);
		Assert.Equal("PlayMenu", GameScene.Top);
		Assert.Equal(GameState.Pause, GameData.GameState);
		Player.Run(1.9f);
		Assert.Equal(GameState.Pause, GameData.GameState);
		Player.Run(0.2f);
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.Equal("PlayMenu", GameScene.Top);
	}

	[Theory]
	[InlineData("Yes", "MainMenu", GameState.MainMenu, 1234)]
	[InlineData("No", "PauseMenu", GameState.Pause, 0)]
	public void MainMenuAsksThenEndsRun(string answer, string top, GameState state, int coins)
	{
		Program.Run("back");
		Assert.Contains("gui: Are you sure you want to go back to the menu?", Program.Run("tap MainMenuButton"));
		// Yes ends the run, banks the 1,234 run coins and records that a run just ended. No closes
		// the dialog and stays paused with nothing banked.
		Assert.DoesNotContain("gui: Main Menu", Program.Run("tap " + answer));
		Assert.Equal(top, GameScene.Top);
		Assert.Equal(state, GameData.GameState);
		Assert.Equal(coins, PlayerData.Coins);
		Assert.Equal(coins > 0, GameData.HasJustBeenInRun);
	}
}
