/*
 * Plays a run to its end through scene commands and checks the death menu. This covers the tallied
 * labels, the upgrade counter, the rating prompt, the video and resource-pack offers, the social
 * buttons, and where each button leads. The constructor resets the scene. Die loads it if needed,
 * starts a run by tapping the screen, ends it with the given score, distance and coins, and lets
 * the tally run for a chosen time.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	/// <summary>
	/// Read from the loaded scene on each access. It is only usable once Die has loaded the scene,
	/// since Menus is null before that.
	/// </summary>
	MenuDeath Death { get { return GameScene.Menus.DeathMenu; } }

	public LevelEndTests()
	{
		GameScene.Reset();
		GameScene.Later();
	}

	// Loads the scene, runs and dies with these figures, and lets the tally finish.
	string Die(string figures = "1234 567 89", float tally = 3f)
	{
		// Only the first call loads the scene, so a test can play several runs in a row.
		if (GameScene.Menus == null)
			GameScene.Load();
		Program.Run("tap btn_Screen");
		// The figures are score, distance and coins, in that order. The command output is returned
		// so a test can see what was shown at the moment of death.
		string shown = Program.Run("die " + figures);
		Player.Run(tally);
		return shown;
	}

	[Fact]
	public void RunFiguresTallyUp()
	{
		string first = Die(tally: 0f);
		Assert.Equal("DeathMenu", GameScene.Top);
		Assert.Equal(GameState.Death, GameData.GameState);
		// With no tally time, the coin label has not reached its final value yet.
		Assert.DoesNotContain("label CoinValueLabel: 89", first);
		Player.Run(3f);
		Assert.Equal("1,234", Death.ScoreValueLabel.text);
		Assert.Equal("567", Death.DistanceValueLabel.text);
		Assert.Equal("89", Death.CoinValueLabel.text);
		// The tallied coins are added to the player's total.
		Assert.Equal(89, PlayerData.Coins);
		Assert.Equal("Play on your mobile device to compete with Facebook Friends!", Death.FacebookLoginLabel.text);
	}

	[Fact]
	public void TapDuringTallyShowsTotals()
	{
		Die(tally: 0f);
		// A tap during the tally jumps straight to the totals, with the distance now showing its
		// unit. The player stays on the death menu instead of following the button.
		GameScene.Tap(Death.HomeButton);
		Assert.Equal("1,234|567m|89", Death.ScoreValueLabel.text + "|" + Death.DistanceValueLabel.text + "|" + Death.CoinValueLabel.text);
		Player.Run(1f);
		Assert.Equal("DeathMenu", GameScene.Top);
		Assert.Equal(1, PlayerData.NumTimesPlayed);
	}

	[Theory]
	[InlineData(900, 0, "4")]
	[InlineData(900, 5, "3")]
	[InlineData(0, 0, null)]
	public void CountsAffordableUpgrades(int coins, int timeSlowLevel, string count)
	{
		// The starting coins plus 100 collected give 1000 to spend, which affords four upgrades.
		// Raising the stored time-slow level to 5 drops the count to three. With no coins at all,
		// the indicator stays hidden.
		PlayerData.Coins = coins;
		PlayerPrefs.SetInt("TimeSlowlevel", timeSlowLevel);
		Die("10 10 " + (coins > 0 ? 100 : 0));
		Assert.Equal(count != null, Death.StoreItemsAvailableParent.activeSelf);
		if (count != null)
			Assert.Equal(count, Death.StoreItemsAvailableLabel.text);
	}

	[Fact]
	public void CountsRunsAndAsksToRateOnceAfterSecondTally()
	{
		// Over three Android runs, the prompt comes after the second tally and sets the asked
		// counter to 1. The store link is opened only once across all three runs.
		Application.platform = RuntimePlatform.Android;
		Die();
		Assert.Equal(0, PlayerData.AskedToRate);
		Program.Run("tap PlayAgainButton");
		Die();
		Assert.Equal(1, PlayerData.AskedToRate);
		Program.Run("tap PlayAgainButton");
		Die();
		Assert.Equal(3, PlayerPrefs.GetInt("TotalNumberOfRuns"));
		Assert.Single(Player.OpenedUrls, u => u.StartsWith("market://details?id="));
	}

	[Fact]
	public void VideoDoublesCoinsOnceARun()
	{
		// With this key set, the video offer appears. Watching doubles the 50 collected coins to
		// 100 and hides the offer for the rest of that run, even after a store visit. The offer
		// returns on the next run.
		PlayerPrefs.SetInt("somegreatkey", 1);
		Die("100 10 50");
		Assert.True(GameScene.Shown(Death.watchVideoAdButton));
		Program.Run("tap watchVideoAdButton");
		Assert.Equal("100", Death.CoinValueLabel.text);
		Assert.Equal(100, PlayerData.Coins);
		Assert.False(GameScene.Shown(Death.watchVideoAdButton));
		Assert.True(GameScene.Shown(Death.MoreCoinsButton));

		Program.Run("tap StoreButton");
		Program.Run("back");
		Assert.Equal("DeathMenu", GameScene.Top);
		Assert.False(GameScene.Shown(Death.watchVideoAdButton));

		Program.Run("tap PlayAgainButton");
		Die("100 10 50");
		Assert.True(GameScene.Shown(Death.watchVideoAdButton));
	}

	[Fact]
	public void ResourcePackPurchaseStaysUnpaid()
	{
		Die();
		// Without the key, the video offer is hidden. Buying the pack leaves the key at 0 and the
		// info panel open.
		Assert.False(GameScene.Shown(Death.watchVideoAdButton));
		Program.Run("tap resourcePackInfoButton");
		Assert.True(Death.resourcePackInfoPanel.activeSelf);
		Assert.Equal(AVInAppUnity.DiamondPurchase.Price, Death.resourcePackPriceLabel.text);
		Program.Run("tap buyResourcePackButton");
		Assert.Equal(0, PlayerPrefs.GetInt("somegreatkey"));
		Assert.True(Death.resourcePackInfoPanel.activeSelf);
		Program.Run("tap resourcePanelCloseButton");
		Assert.False(Death.resourcePackInfoPanel.activeSelf);
	}

	[Fact]
	public void FirstTweetGivesCoinsLaterOnesPostScore()
	{
		Application.platform = RuntimePlatform.Android;
		Die();
		// The first tap awards 250 coins and opens a tweet. The next two taps open only one more
		// link, which carries the formatted score, and award no coins.
		Program.Run("tap TwitterButton");
		Assert.Equal(89 + 250, PlayerData.Coins);
		Program.Run("tap TwitterButton");
		Program.Run("tap TwitterButton");
		Assert.Equal(89 + 250, PlayerData.Coins);
		Assert.Equal(2, Player.OpenedUrls.Count);
		Assert.StartsWith("https://twitter.com/intent/tweet?text=I'm+playing", Player.OpenedUrls[0]);
		Assert.Contains("I+just+got+a+score+of+1,234+", Player.OpenedUrls[1]);
	}

	[Fact]
	public void FacebookSignsInOnceThenPostsScore()
	{
		Application.platform = RuntimePlatform.Android;
		Die();
		string shown = Program.Run("tap FacebookButton");
		// The sign-in flow depends on network reachability, so without a connection only the
		// warning is checked.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Assert.Contains("gui: No Internet", shown);
			return;
		}
		// The first tap signs in and awards 1000 coins. The second posts the score and fills the
		// first friend row with rank, shortened name and score; the second row stays blank.
		Assert.Equal(89 + 1000, PlayerData.Coins);
		Assert.True(AVFacebookManager.Instance().IsLoggedIn());
		Assert.Equal("button-facebook-postscore", Death.facebookButtonSprite.spriteName);

		Program.Run("tap FacebookButton");
		Assert.Equal(89 + 1000, PlayerData.Coins);
		Assert.Equal("1.", Death.FriendA.PositionLabel.text);
		Assert.Equal(AVUtility.ShortenName(AVFacebookManager.Instance().hasLoggedIn, 13), Death.FriendA.NameLabel.text);
		Assert.Equal("1,234", Death.FriendA.ScoreLabel.text);
		Assert.Equal("", Death.FriendB.NameLabel.text);
	}

	[Theory]
	[InlineData("HomeButton", "MainMenu", GameState.MainMenu)]
	[InlineData("StoreButton", "StoreMenu", GameState.Death)]
	[InlineData("PlayAgainButton", "PlayMenu", GameState.Playing)]
	[InlineData("CostumeButtonHandler", "CostumeMenu", GameState.Death)]
	[InlineData("MoreCoinsButton", "OfferWallMenu", GameState.Death)]
	public void ButtonsLeaveAfterHideAnimation(string button, string top, GameState state)
	{
		// Each button opens its menu once the hide animation ends. Only Home and Play Again change
		// the game state.
		Screen.SetResolution(768, 1024, true);
		Die();
		Program.Run("tap " + button);
		Assert.Equal(top, GameScene.Top);
		Assert.Equal(state, GameData.GameState);
	}
}
