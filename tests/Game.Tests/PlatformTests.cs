/*
 * Checks that the rating, Twitter and in-app purchase bindings are chosen by Application.platform
 * and act as each platform variant does. Also checks how promotion payloads unlock and equip
 * characters. Each test resets the player and sets the platform before reading the manager or
 * instance.
 */
using System;
using UnityEngine;
using Xunit;

public class PlatformTests
{
	public PlatformTests()
	{
		Player.Reset();
		GameData.GameState = GameState.MainMenu;
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, typeof(AVRatingsManagerAndroid), "market://details?id=com.torriro.angrygranrun")]
	[InlineData(RuntimePlatform.IPhonePlayer, typeof(AVRatingsManagerIOS), null)]
	[InlineData(RuntimePlatform.OSXPlayer, typeof(AVRatingsManagerMac), null)]
	[InlineData(RuntimePlatform.WebGLPlayer, typeof(AVRatingsManagerWeb), null)]
	[InlineData(RuntimePlatform.LinuxPlayer, typeof(AVRatingsManagerEditor), null)]
	public void RatingPromptPerPlatform(RuntimePlatform platform, Type variant, string url)
	{
		Application.platform = platform;
		AVRatingsManager manager = AVRatingsManager.Manager;
		Assert.IsType(variant, manager);
		// Only the editor variant starts out rated. Asking marks every variant rated and raises
		// the asked counter to 1; only Android opens a store link.
		Assert.Equal(variant == typeof(AVRatingsManagerEditor), manager.HasRated());
		manager.AskToRate();
		Assert.True(manager.HasRated());
		Assert.Equal(1, PlayerData.AskedToRate);
		Assert.Equal(url == null ? new string[0] : new[] { url }, Player.OpenedUrls);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, typeof(AVTwitterUnityAndroid), true)]
	[InlineData(RuntimePlatform.WebGLPlayer, typeof(AVTwitterUnityWeb), true)]
	[InlineData(RuntimePlatform.IPhonePlayer, typeof(AVTwitterUnityIOS), false)]
	[InlineData(RuntimePlatform.LinuxPlayer, typeof(AVTwitterEditor), false)]
	public void TwitterPerPlatform(RuntimePlatform platform, Type variant, bool posts)
	{
		Application.platform = platform;
		AVTwitterUnity twitter = AVTwitterUnity.Instance;
		Assert.IsType(variant, twitter);
		// Every post and follow call returns false, even where a link is opened.
		Assert.False(twitter.PostMessage("hi there", null, new[] { "a", "b" }));
		Assert.False(twitter.PostMessage("my score", "https://x.test/s", null));
		Assert.False(twitter.FollowUser("gran", null));
		string follow = "https://twitter.com/intent/user?screen_name=gran";
		// Android and WebGL build tweet intents with spaces as +, hashtags joined by commas, and
		// any link appended after a space. iOS opens only the follow link, and the editor opens
		// nothing.
		if (posts)
			Assert.Equal(new[] { "https://twitter.com/intent/tweet?text=hi+there+&hashtags=a,b",
				"https://twitter.com/intent/tweet?text=my+score https://x.test/s", follow }, Player.OpenedUrls);
		else
			Assert.Equal(variant == typeof(AVTwitterEditor) ? new string[0] : new[] { follow }, Player.OpenedUrls);
		twitter.Login();
		// Only Android and iPhone report a login afterwards.
		Assert.Equal(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer, twitter.IsLoggedIn());
	}

	[Fact]
	public void PromotionUnlocksAndSelectsTheNamedCharacters()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Scene.Load();
		Player.Frame(1f / 30f);
		var store = Assert.IsType<AVInAppUnityIOS>(AVInAppUnity.Instance);
		// The iOS store binding sits on a game object with this name.
		Assert.Equal("AVInAppUnity", store.gameObject.name);
		// A promotion counts only when the package before the ! matches this house-ad package.
		NMenuManager.Manager.GetPromoMenu().houseAdMenu.appPromoPackage = "promo.pkg";

		store.OnPromotionSucceeded("other.pkg!a=Rozz");
		Assert.False(AGCharacterData.Rozz_Alien.IsUnlocked);

		// In a matching payload, the a= character is unlocked and announced, and the b= character
		// is equipped and selected in the costume menu. A segment without = is skipped.
		store.OnPromotionSucceeded("promo.pkg!a=Rozz&junk&b=Julia");
		Assert.True(AGCharacterData.Rozz_Alien.IsUnlocked);
		Assert.True(AGCharacterData.Julia_JudoGirl.IsEquipped);
		Assert.Equal(GranRunCharacters.GetCalculatedCharacterFromID(22), NMenuManager.Manager.GetCostumeMenu().CurrentSelectedSkin);
		// Dialogs queue: the first unlock message shows alone. The second appears only after OK
		// and one more frame.
		Player.Frame(1f / 30f);
		Assert.Contains("You've Unlocked Rozz", Player.GuiTexts);
		Assert.DoesNotContain("You've Unlocked Julia", Player.GuiTexts);
		Player.Click("OK");
		Player.Frame(1f / 30f);
		Assert.True(AVMsgBox.IsShowingDialog());
		Player.Frame(1f / 30f);
		Assert.Equal(new[] { "Unlocked Character", "You've Unlocked Julia", "OK" }, Player.GuiTexts);
		Player.Click("OK");
		Player.Frame(1f / 30f);

		// Repeating a promotion for a character already unlocked shows no dialog and keeps the
		// equipped character.
		store.OnPromotionSucceeded("promo.pkg!a=Rozz");
		Assert.False(AVMsgBox.IsShowingDialog());
		Assert.True(AGCharacterData.Julia_JudoGirl.IsEquipped);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, typeof(AVInAppUnityIOS))]
	[InlineData(RuntimePlatform.Android, typeof(AVInAppUnityWeb))]
	public void PurchasesGoToThePlatformAndStayUnpaid(RuntimePlatform platform, Type binding)
	{
		Application.platform = platform;
		Assert.IsType(binding, AVInAppUnity.Instance);
		// Purchase, price and restore requests, and tracking calls with zero, one and two
		// parameter pairs, all finish without granting gems, coins or the purchase key.
		AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.DiamondPurchase);
		AVInAppUnity.Instance.RequestPurchasePrices();
		AVInAppUnity.Instance.RestorePurchases();
		Flurry.TrackEvent("Purchase");
		Flurry.TrackEvent("Purchase", AVInAppUnity.DiamondPurchase.ID, "Product");
		Flurry.TrackEvent("Purchase", AVInAppUnity.DiamondPurchase.ID, "Product", "Level End", "Location");
		Assert.Equal(0, PlayerData.Gems);
		Assert.Equal(0, PlayerData.Coins);
		Assert.Equal(0, PlayerPrefs.GetInt("somegreatkey"));
	}
}
