/*
 * Checks the missions menu. Its labels show the stored achievement count, the mission index, and
 * their sum as the multiplier, and its buttons act only after the menu's hide animation.
 */
using UnityEngine;
using Xunit;

public class MissionsTests
{
	MenuMissions Missions { get { return GameScene.Menus.MissionsMenu; } }

	public MissionsTests()
	{
		GameScene.Reset();
		GameScene.Later();
	}

	[Fact]
	public void ShowsAchievementsMissionAndSum()
	{
		PlayerPrefs.SetInt("CompletedAchievements", 7);
		PlayerPrefs.SetInt("CurrentMissionIndex", 1200);
		GameScene.Load();
		Program.Run("tap btn_Missions");
		Assert.Equal("MissionsMenu", GameScene.Top);
		Assert.Equal("7", Missions.AchievementsLabel.text);
		Assert.Equal("1,200", Missions.MissionLabel.text);
		// The multiplier is 7 + 1,200 = 1,207, written with a thousands separator.
		Assert.Equal("x1,207", Missions.TotalMultiplierLabel.text);
	}

	[Theory]
	[InlineData("PlayButton", "PlayMenu", GameState.Playing)]
	[InlineData("AchievementsButton", "AchievementsMenu", GameState.MainMenu)]
	[InlineData("BackButton", "MainMenu", GameState.MainMenu)]
	public void ButtonsActAfterHideAnimation(string button, string top, GameState state)
	{
		GameScene.Load();
		Program.Run("tap btn_Missions");
		// OnClick is sent directly. For the first 0.2 s the menu stays on top and flagged as
		// animating; by 0.4 s the target menu and state have taken over.
		GameObject.Find(button).SendMessage("OnClick");
		Player.Run(0.2f);
		Assert.Equal("MissionsMenu", GameScene.Top);
		Assert.True(GameScene.Menus.MissionsAnimating);

		Player.Run(0.2f);
		Assert.Equal(top, GameScene.Top);
		Assert.Equal(state, GameData.GameState);
		Assert.False(GameScene.Menus.MissionsAnimating);
	}
}
