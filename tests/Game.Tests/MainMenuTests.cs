/*
 * Checks the main menu after the scene loads. This covers starting a run, the screen each button
 * opens, the date- and flag-driven promos and alerts, the daily gem video, the quit prompt on
 * back, and version comparison. Each test resets the scene first. Buttons are tapped either by
 * command name or by reading the MenuMain field of that name through reflection.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	MenuMain Main { get { return GameScene.Menus.MainMenu; } }

	public MainMenuTests()
	{
		GameScene.Reset();
		GameScene.Later();
	}

	[Fact]
	public void TappingScreenStartsRun()
	{
		GameScene.Load();
		Assert.Contains("state: Playing", Program.Run("tap btn_Screen"));
		Assert.Equal("PlayMenu", GameScene.Top);
		Assert.False(GameScene.Shown(Main));
	}

	[Theory]
	[InlineData("btn_Store", "StoreMenu")]
	[InlineData("btn_Options", "OptionsMenu")]
	[InlineData("btn_Costumes", "CostumeMenu")]
	[InlineData("btn_Missions", "MissionsMenu")]
	[InlineData("btn_DailyTask", "DailyTaskMenu")]
	[InlineData("btn_ComingSoon", "ComingSoonMenu")]
	[InlineData("btn_12DaysOfXmas", "m_XmasMenu")]
	[InlineData("btn_CollectableCharacter", "CollectablesMenu")]
	[InlineData("btn_Debug", "DebugMenu")]
	[InlineData("btn_ResourcePromo", "ResourcePackPromoMenu")]
	[InlineData("btn_DailyEvents", "Popup")]
	public void EachButtonOpensItsScreen(string button, string screen)
	{
		GameScene.Load();
		// The button name from the test data is read as a MenuMain field, so each case needs a
		// public field with exactly that name. Half a second lets the screen transition finish.
		GameScene.Tap((Component)typeof(MenuMain).GetField(button).GetValue(Main));
		Player.Run(0.5f);
		Assert.Equal(screen, GameScene.Top);
	}

	[Fact]
	public void EasterPromoOnlyInMarch()
	{
		GameScene.Load();
		// The expected result follows the real clock. The promo is only shown in March, and
		// tapping the hidden button leaves the main menu on top.
		bool march = DateTime.Now.Month == 3;
		Assert.Equal(march, GameScene.Shown(Main.btn_EasterPromo));
		GameScene.Tap(Main.btn_EasterPromo);
		Player.Run(0.5f);
		Assert.Equal(march ? "EasterBunnyMenu" : "MainMenu", GameScene.Top);
	}

	[Fact]
	public void LogoWobbles()
	{
		GameScene.Load();
		// The tween target is raised to 1.5 so that the scale after the tap shows the wobble
		// reached it.
		Main.wobbleTween.to = new Vector3(1.5f, 1.5f, 1.5f);
		Program.Run("tap btn_Logo");
		Assert.Equal(1.5f, Main.wobbleTween.transform.localScale.x, 3);
	}

	[Fact]
	public void GemVideoGivesOneGemOnceADay()
	{
		GameScene.Load();
		Assert.True(GameScene.Shown(Main.btn_GemVideo));

		Program.Run("tap btn_GemVideo");
		Assert.Equal(1, PlayerData.Gems);
		// The reward date is saved as today, which limits the gem to once a day.
		Assert.Equal(DateTime.Today, AVPrefs.GetDateTime("MainMenuGemDate", DateTime.MinValue));
		Assert.False(GameScene.Shown(Main.btn_GemVideo));

		// A second reward on the same day, followed by reopening the menu, neither adds a gem nor
		// brings the button back.
		Main.OnVideoGivenReward();
		Program.Run("tap btn_Options");
		Program.Run("back");
		Assert.Equal(1, PlayerData.Gems);
		Assert.False(GameScene.Shown(Main.btn_GemVideo));
	}

	[Fact]
	public void AlertsFollowSaleDayAndFlags()
	{
		PlayerData.ShowingNewMissionTag = true;
		GameScene.Load();
		// The store alert follows the sale day, and the mission alert follows the new-mission
		// flag, which a visit to Missions clears. The daily task alert appears only once its flag
		// is set and the menu is shown again.
		Assert.Equal(SaleManager.IsSaleDay(), GameScene.Shown(Main.StoreAlert));
		Assert.True(GameScene.Shown(Main.MissionAlert));
		Assert.False(GameScene.Shown(Main.DailyTaskAlert));

		Program.Run("tap btn_Missions");
		Program.Run("back");
		Assert.Equal("MainMenu", GameScene.Top);
		Assert.False(GameScene.Shown(Main.MissionAlert));

		PlayerData.ShowingNewDailyMissionTag = true;
		Program.Run("tap btn_Options");
		Program.Run("back");
		Assert.True(GameScene.Shown(Main.DailyTaskAlert));
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "Yes", true)]
	[InlineData(RuntimePlatform.Android, "No", false)]
	[InlineData(RuntimePlatform.IPhonePlayer, "Yes", false)]
	public void BackAsksBeforeQuitting(RuntimePlatform platform, string answer, bool quits)
	{
		Application.platform = platform;
		GameScene.Load();
		string asked = Program.Run("back");
		// Only non-iPhone platforms ask for confirmation, and only Android answered Yes requests a
		// quit. In every case the main menu stays on top.
		Assert.Equal(platform != RuntimePlatform.IPhonePlayer, asked.Contains("gui: Are You Sure?"));

		Assert.DoesNotContain("Are You Sure?", Program.Run("tap " + answer));
		Assert.Equal(quits, Player.QuitRequested);
		Assert.Equal("MainMenu", GameScene.Top);
	}

	[Fact]
	public void VersionStringsCompare()
	{
		// The comparison is private and static, so it is called through reflection.
		MethodInfo lower = typeof(MenuMain).GetMethod("IsCurrentVersionLower", BindingFlags.Static | BindingFlags.NonPublic);
		Func<string, string, bool> isLower = (a, b) => (bool)lower.Invoke(null, new object[] { a, b });
		// Parts compare as numbers, so 3 is below 10 and 10 is above 9. A shorter version matching
		// the start of a longer one is lower, equal versions are not, and a non-numeric part gives
		// false.
		Assert.True(isLower("1.2.3", "1.2.10"));
		Assert.False(isLower("1.10", "1.9.9"));
		Assert.True(isLower("1.2", "1.2.1"));
		Assert.False(isLower("1.2.1", "1.2"));
		Assert.False(isLower("1.2", "1.2"));
		Assert.False(isLower("1.x", "1.2"));
	}
}
