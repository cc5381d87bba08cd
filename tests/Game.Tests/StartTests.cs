/*
 * Checks where a launch of the game scene lands by reading the top menu, GameData.GameState and
 * saved PlayerPrefs after GameScene.Load. Tests that call GameScene.Later do so before setting
 * prefs and loading. Program.Run then sends text commands to the loaded scene and returns its
 * state text.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests
{
	public StartTests()
	{
		// xUnit builds a new instance for every test, so each test starts from GameScene.Reset
		// instead of the previous test's scene and prefs.
		GameScene.Reset();
	}

	[Fact]
	public void LaterLaunchShowsMainMenu()
	{
		GameScene.Later();
		GameScene.Load();

		// After Later, launch stops on MainMenu with the tap prompt, and neither the pause nor the
		// death menu is shown.
		Assert.Equal("MainMenu", GameScene.Top);
		Assert.Equal(GameState.MainMenu, GameData.GameState);
		Assert.Contains("menu: MainMenu (MenuMain)", Program.State());
		Assert.Equal("PRESS SCREEN TO PLAY!", GameScene.Menus.MainMenu.TapToPlayLabel.text);
		Assert.False(GameScene.Shown(GameScene.Menus.PauseMenu));
		Assert.False(GameScene.Shown(GameScene.Menus.DeathMenu));
	}

	/// <summary>
	/// With both flags 0 the run starts by itself and InitalPlay is saved as 1. With either flag
	/// set to 1, the game stays on MainMenu under the ConsentForm and InitalPlay keeps its given
	/// value.
	/// </summary>
	[Theory]
	[InlineData(0, 0, "PlayMenu", GameState.Playing, 1)]
	[InlineData(1, 0, "ConsentForm", GameState.MainMenu, 0)]
	[InlineData(0, 1, "ConsentForm", GameState.MainMenu, 1)]
	public void FirstLaunchStartsRunItself(int finishedTutorial, int initalPlay, string top, GameState state, int saved)
	{
		GameScene.Later();
		PlayerPrefs.SetInt("hasPickedConsent", 0);
		PlayerPrefs.SetInt("FinishedTutorial", finishedTutorial);
		PlayerPrefs.SetInt("InitalPlay", initalPlay);
		GameScene.Load();

		Assert.Equal(top, GameScene.Top);
		Assert.Equal(state, GameData.GameState);
		Assert.Equal(saved, PlayerPrefs.GetInt("InitalPlay"));
		// MainMenu is shown exactly when the resulting state is MainMenu.
		Assert.True(GameScene.Shown(GameScene.Menus.MainMenu) == (state == GameState.MainMenu));
	}

	[Fact]
	public void ConsentFormShowsOverMenusUntilAnswered()
	{
		GameScene.Load();
		// Without Later the run is already playing, so the first back pauses it and the consent
		// form stays above the new pause menu.
		Program.Run("back");
		Assert.Equal("ConsentForm", GameScene.Top);
		Assert.True(GameScene.Shown(GameScene.Menus.PauseMenu));
		Assert.Equal(GameState.Pause, GameData.GameState);

		// A back on the form counts as answering it, which sets hasPickedConsent and uncovers the
		// pause menu.
		Program.Run("back");
		Assert.Equal("PauseMenu", GameScene.Top);
		Assert.True(GameScene.Menus.ConsentForm.hasPickedConsent);

		// Leaving pause, waiting 3 and pausing again does not bring the answered form back.
		Program.Run("back");
		Program.Run("wait 3");
		Program.Run("back");
		Assert.Equal("PauseMenu", GameScene.Top);
	}

	[Fact]
	public void LaunchShowsCollectableThenTodaysEventOnce()
	{
		// With the tutorial done and consent already picked, launch opens the collectables menu
		// first.
		PlayerPrefs.SetInt("FinishedTutorial", 1);
		PlayerPrefs.SetInt("hasPickedConsent", 1);
		GameScene.Load();
		Assert.Equal("CollectablesMenu", GameScene.Top);

		Program.Run("back");
		Assert.Equal("MainMenu", GameScene.Top);
		// The first round trip through options shows today's event popup. The second, after the
		// popup is dismissed, returns straight to MainMenu.
		Program.Run("tap btn_Options");
		Program.Run("back");
		Assert.Equal("Popup", GameScene.Top);
		Assert.Contains("label EventLabel: " + AGDailyEvents.TodaysEvent, Program.State());

		Program.Run("back");
		Program.Run("tap btn_Options");
		Program.Run("back");
		Assert.Equal("MainMenu", GameScene.Top);
	}

	[Fact]
	public void TypedNumberThatIsNotOneGivesTheUsage()
	{
		GameScene.Load();
		// Arguments that are not numbers get the usage text and leave the run in Playing.
		Assert.StartsWith("usage:", Program.Run("wait x"));
		Assert.StartsWith("usage:", Program.Run("die 1 b 3"));
		Assert.Equal(GameState.Playing, GameData.GameState);
		Assert.Contains("menu: ConsentForm", Program.Run("back"));
	}
}
