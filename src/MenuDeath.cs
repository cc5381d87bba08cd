/*
 * Runs the end-of-run screen. Show picks a random costume prop, resets the score labels, sets up
 * the social and ad buttons, and starts AnimatedShow. AnimatedShow slides the main panel in and
 * counts score, distance and coins up through TallyScores and TallyScoreLabel. The coroutines
 * share four flags: m_Animating, hidden, _tallyingScores and _terminateNestedRoutine. A navigation
 * button pressed mid-animation calls SkipAnimatedShow to jump to the final values; otherwise it
 * runs AnimatedHide, which slides the panels out and then invokes a callback that switches menus.
 * Start wires the handlers and the rewarded video slot, whose reward doubles the run's coins, and
 * Facebook events feed LoadFacebookScores.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TorriRo;

public class MenuDeath : IMenu
{

	/// <summary>
	/// Fixed vertical offset returned by GetAndroidHeightOffset.
	/// </summary>
	private const float ADVERT_HEIGHT_OFFSET = -25f;
	private const float AMAZON_ADVERT_HEIGHT_OFFSET = -10f;

	/* CHARACTER SELECT */
	private const float CharacterSelectHeight = 0.05f;
	private const float CharacterSelectDistance = 0.125f;
	private const float CharacterSelectLargeSize = 1.6f;
	private const float CharacterSelectSmallSize = 0.6f;
	private const float CharacterSelectDotHeight = -0.01f;

	public GameObject MainPanelParent;
	public GameObject BottomButtonParent;
	public GameObject StoreItemsAvailableParent;
	public GameObject ScoreLabelsParent;

	public UILabel ScoreValueLabel;
	public UILabel DistanceValueLabel;
	public UILabel CoinValueLabel;

	public UILabel FacebookLoginLabel;
	public UILabel StoreItemsAvailableLabel;

	public ButtonEventHandler HomeButton;
	public ButtonEventHandler StoreButton;
	public ButtonEventHandler PlayAgainButton;

	public ButtonEventHandler FacebookButton;
	public ButtonEventHandler TwitterButton;
	public ButtonEventHandler GameCenterButton;
	public ButtonEventHandler FacebookTapToLoginButton;
	public ButtonEventHandler MoreCoinsButton;

	public ButtonEventHandler SocialTabOpenButton;
	public ButtonEventHandler SocialTabCloseButton;

	public ButtonEventHandler CostumeButtonHandler;
	public ButtonEventHandler MoreGamesButton;

	string[] m_AdColonyKeys = new[] { "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID" };

	/// <summary>
	/// InitEvents passes one of these key pairs to CreateVideoSlot, chosen by
	/// VideoInterstitialManager.Adapter.
	/// </summary>
	string[] m_UnityAdsKeys = new[] { "YOUR_UNITY_ADS_GAME_ID", "YOUR_UNITY_ADS_PLACEMENT_ID" };

	string[] m_AdmobKeys = new[] { "YOUR_ADMOB_APP_ID", "YOUR_ADMOB_AD_UNIT_ID" };

	public UISprite facebookButtonSprite;
	public UISprite twitterButtonSprite;


	/// <summary>
	/// Counts post-tally passes while the game is unrated. Nothing shown resets it, so from the
	/// second such pass onward every tally asks for a rating.
	/// </summary>
	private int unratedRunCount = 0;

	public ButtonEventHandler watchVideoAdButton;
	public ButtonEventHandler resourcePackInfoButton;
	public GameObject resourcePackInfoPanel;
	public UILabel resourcePackPriceLabel;

	public ButtonEventHandler resourcePanelCloseButton;
	public ButtonEventHandler buyResourcePackButton;

	/// <summary>
	/// Set by the video reward and by the WatchedVideoAd setter. Show and
	/// AfterBuyingResourcePackOnDeathScreen read it to decide whether the video button is offered
	/// again.
	/// </summary>
	private bool _hasWatchedVideoAdThisRun = false;

	public bool WatchedVideoAd
	{
		set { _hasWatchedVideoAdThisRun = value; }
	}

	/// <summary>
	/// UI-to-screen height ratio computed in Show, for example 768 / 1536 = 0.5, and passed every
	/// frame to BetterBannerAdjustment.
	/// </summary>
	float m_UIRatio = 1f;


	TorriRo.VideoInterstitialSlot m_VideoSlot;


	/// <summary>
	/// One friend leaderboard row. It is serializable so its labels and texture can be assigned in
	/// the inspector.
	/// </summary>
	[System.Serializable]
	public class FriendCollection
	{
		public GameObject ParentObject;
		public UILabel PositionLabel;
		public UILabel NameLabel;
		public UILabel ScoreLabel;

		public UITexture ProfilePictureTexture;
	}

	public Texture2D emptyFacebookProfile;

	public string[] costumeNames;
	public Transform costumeParent;
	/// <summary>
	/// Prop instance loaded from Resources. Show replaces it and Hide destroys it, so at most one
	/// sits under costumeParent.
	/// </summary>
	GameObject lastCostume = null;

	public Transform androidAdvertWeb;
	public ButtonEventHandler WebAdIPhoneButton;
	public ButtonEventHandler WebAdAndroidButton;

	public TweenPosition SocialTabPositionTween;
	public AnimationCurve SocialTabOutwardCurve;

	public FriendCollection FriendA;
	public FriendCollection FriendB;
	public FriendCollection FriendC;

	public GameObject FacebookFriendsParent;

	public GranRunCharacters Characters;
	public int CurrentSelectedSkin;

	private GameObject[] OrderedCharacters;

	private bool hasAttemptedToLogin;

	private bool didGetMysteryBox;

	/// <summary>
	/// Screen height divided by width, set in Show. Below 1.49 (for example 2048 / 1536 ≈ 1.33)
	/// SetCanWatchAdForDoubleCoins shows the more-coins button; above it (for example 1920 / 1080 ≈
	/// 1.78) it shows the resource pack info button.
	/// </summary>
	private float screenRatio;

	/// <summary>
	/// True before AnimatedShow starts and again once AnimatedHide begins. While true,
	/// SkipAnimatedShow does nothing.
	/// </summary>
	private bool hidden = true;

	/// <summary>
	/// Kept so SkipAnimatedShow can stop the show coroutine. _terminateNestedRoutine breaks
	/// AnimatedShow's manual stepping of TallyScores, and _tallyingScores marks that a count-up is
	/// in progress.
	/// </summary>
	private Coroutine _animatedShowRoutine;
	private bool _terminateNestedRoutine = false;
	private bool _tallyingScores = false;

	private void Start()
	{
		InitEvents();
		DisableWebPlayerButtons();
		MoreCoinsButton.onTouchUpInside += MoreCoinsButtonOnClick;
		AdjustButtonsForAvailableScreenSpace();

		// Scales a 50-unit offset by 1024 / Screen.height; a 2048-pixel-high screen gives 25.
		// AnimatedShow later moves this parent to -240.
		BottomButtonParent.transform.localPosition = new Vector3(0.0f, 50.0f * (1024.0f / Screen.height), 0.0f);

		// Friend rows start blank until LoadFacebookScores fills them.
		FriendA.NameLabel.text = string.Empty;
		FriendA.PositionLabel.text = string.Empty;
		FriendA.ScoreLabel.text = string.Empty;

		FriendB.NameLabel.text = string.Empty;
		FriendB.PositionLabel.text = string.Empty;
		FriendB.ScoreLabel.text = string.Empty;

		FriendC.NameLabel.text = string.Empty;
		FriendC.PositionLabel.text = string.Empty;
		FriendC.ScoreLabel.text = string.Empty;
	}

	/// <summary>
	/// Nothing happens until the slot reports ready. Audio stops so the video plays alone, and
	/// OnVideoGivenReward resumes it.
	/// </summary>
	void DoubleRewardsVideoClick(object sender, EventArgs e)
	{
		if (m_VideoSlot.IsReady)
		{
			AudioManager.StopAllAudio();
			m_VideoSlot.Show();
		}
	}

	/// <summary>
	/// Reward handler. Coins are added before the doubling, so a 40-coin run adds 40 more to the
	/// player's total while the run figure becomes 80; doubling first would credit 80.
	/// </summary>
	public void OnVideoGivenReward()
	{
		SetCanWatchAdForDoubleCoins(false);
		AudioManager.ResumeAllAudio();
		_hasWatchedVideoAdThisRun = true;

		PlayerData.Coins += GameData.CoinsCollectedOnRun;
		GameData.CoinsCollectedOnRun *= 2;
		GameData.CoinsToSpend = PlayerData.Coins;

		NMenuManager.Manager.UpdateCoinDisplay();
		NMenuManager.Manager.UpdateMenuCoinDisplay();

		// The count-up starts at half the new value, so the label only counts through the bonus,
		// for example from 40 to 80.
		StartCoroutine(TallyScoreLabel(GameData.CoinsCollectedOnRun, CoinValueLabel, new Vector3(198.0f, -60.0f, 0.0f), GameData.CoinsCollectedOnRun / 2));
	}

	void ResourcePackClick(object sender, EventArgs e)
	{
		resourcePackInfoPanel.SetActive(true);
	}

	void ResourcePackInfoPanelClose(object sender, EventArgs e)
	{
		resourcePackInfoPanel.SetActive(false);
	}

	void ResourcePackBuyClick(object sender, EventArgs e)
	{
		AVInAppUnity.Instance.RequestPurchase(AVInAppUnity.DiamondPurchase);
	}
	/// <summary>
	/// Show calls this on every display with the diamond pack, so the label tracks the store price.
	/// </summary>
	public void SetResourcePackPrice(AVInAppID IAPID)
	{
		resourcePackPriceLabel.text =  IAPID.Price;
	}


	void InitEvents()
	{
		// Saves the tween's authored curve. CloseSocialTab replaces it with an empty curve, and
		// OpenSocialTab restores this copy.
		SocialTabOutwardCurve = SocialTabPositionTween.animationCurve;
		SocialTabOpenButton.onTouchUpInside += SocialTabOpenClick;
		SocialTabCloseButton.onTouchUpInside += SocialTabCloseClick;
		CostumeButtonHandler.onTouchUpInside += OnCostumeButtonPress;

		HomeButton.onTouchUpInside += HomeButtonOnClick;
		StoreButton.onTouchUpInside += StoreButtonOnClick;
		PlayAgainButton.onTouchUpInside += PlayAgainButtonOnClick;

		GameCenterButton.onTouchUpInside += GameCenterButtonOnClick;
		FacebookTapToLoginButton.onTouchUpInside += FacebookTapToLoginButtonOnClick;
		FacebookButton.onTouchUpInside += FacebookButtonOnClick;
		TwitterButton.onTouchUpInside += TwitterButtonOnClick;

		// Facebook events are subscribed only on supported platforms; elsewhere Show hides the
		// social controls instead.
		if (AVFacebookManager.Instance().SupportedPlatforms())
		{
			AVFacebookManager.Instance().loggedInEvent += FacebookLoggedIn;
			AVFacebookManager.Instance().scoresEvent += FacebookUpdateScores;
		}

		MoreGamesButton.onTouchUpInside += OnMoreGamesPressed;

		watchVideoAdButton.onTouchUpInside += DoubleRewardsVideoClick;

		resourcePackInfoButton.onTouchUpInside += ResourcePackClick;

		buyResourcePackButton.onTouchUpInside += ResourcePackBuyClick;

		resourcePanelCloseButton.onTouchUpInside += ResourcePackInfoPanelClose;

		// Creates the rewarded slot for the active ad adapter. Its reward event is hooked right
		// after the switch.
		switch (VideoInterstitialManager.Adapter)
		{
			case VideoInterstitialManager.AdpaterType.ADMOB:
				m_VideoSlot = VideoInterstitialManager.Instance.CreateVideoSlot<TorriRo.AdmobVideoSlot>("DoubleCoinsForRun", m_AdmobKeys, true);
				break;
			case VideoInterstitialManager.AdpaterType.UNITY_ADS:
				m_VideoSlot = VideoInterstitialManager.Instance.CreateVideoSlot<TorriRo.UnityAdsVideoSlot>("DoubleCoinsForRun", m_UnityAdsKeys, true);
				break;

		}

		m_VideoSlot.OnGivenReward += OnVideoGivenReward;

	}

	private void AdjustButtonsForAvailableScreenSpace()
	{
		
	}

	private void DisableWebPlayerButtons()
	{
	}

	/// <summary>
	/// Writes the manager's hasLoggedIn value into the login label, then refreshes the friend rows.
	/// </summary>
	private void FacebookLoggedIn()
	{
		if (AVFacebookManager.Instance().SupportedPlatforms())
		{
			string myFBName = AVFacebookManager.Instance().hasLoggedIn;
			FacebookLoginLabel.text = myFBName;
			LoadFacebookScores();
		}
	}

	/// <summary>
	/// Refreshes the rows and hides the login label even when the player is not logged in.
	/// </summary>
	private void FacebookUpdateScores()
	{
		LoadFacebookScores();
        NGUITools.SetActive(FacebookLoginLabel.gameObject, false);
	}

	private void OnMoreGamesPressed(object sender, EventArgs e)
	{
		MenuWebBranding.OpenBox10Link();
	}
	
	/// <summary>
	/// Only while the panel is showing, the bottom buttons are readjusted for the banner every
	/// frame using m_UIRatio.
	/// </summary>
	private void Update()
	{
		if (IsPanelShowing())
		{
			BetterBannerAdjustment(m_UIRatio, BottomButtonParent);
		}
	}
	

	
	private float GetAndroidHeightOffset()
	{
		return ADVERT_HEIGHT_OFFSET;
	}

	public override void Show()
	{

		//Figure out the UI Ratio
		UIRoot root = FindObjectOfType<UIRoot>();
		// Both ratios are set before SetCanWatchAdForDoubleCoins and Update read them.
		m_UIRatio = (float)root.manualHeight / Screen.height;
		screenRatio = (float)Screen.height / (float)Screen.width;

		base.Show();

		SetResourcePackPrice(AVInAppUnity.DiamondPurchase);

		// Random.Range with integers excludes the upper bound, so the index runs from 0 to Length
		// - 1.
		int costumeChoice = UnityEngine.Random.Range(0, costumeNames.Length);
		// Both branches load and place a prop the same way; the first also destroys the previous
		// instance so only one remains.
		if (lastCostume != null)
		{
			Destroy(lastCostume);
			lastCostume = (GameObject)GameObject.Instantiate(Resources.Load("CostumeDeath/" + costumeNames[costumeChoice]));

			// Position and scale are set after parenting, so they are local to costumeParent; the
			// large uniform scale sizes the model for UI space.
			Vector3 lCostumeLocalPos = new Vector3(-153, -69, -79);
			Vector3 lcostumeScale = new Vector3(1131, 1131, 1131);

			lastCostume.transform.parent = costumeParent;
			lastCostume.transform.localPosition = lCostumeLocalPos;
			lastCostume.transform.localScale = lcostumeScale;
		}
		else
		{
			lastCostume = (GameObject)GameObject.Instantiate(Resources.Load("CostumeDeath/" + costumeNames[costumeChoice]));

			Vector3 lCostumeLocalPos = new Vector3(-153, -69, -79);
			Vector3 lcostumeScale = new Vector3(1131, 1131, 1131);

			lastCostume.transform.parent = costumeParent;
			lastCostume.transform.localPosition = lCostumeLocalPos;
			lastCostume.transform.localScale = lcostumeScale;
		}
		// Releases assets no longer referenced, such as a prop that was just destroyed.
		Resources.UnloadUnusedAssets();

		// The social tab starts closed: the open button shows and the tab sits at x -515, the same
		// start point OpenSocialTab tweens from.
		NGUITools.SetActive(SocialTabOpenButton.gameObject, true);
		NGUITools.SetActive(SocialTabCloseButton.gameObject, false);

		ScoreValueLabel.text = "0";
		DistanceValueLabel.text = "0m";
		CoinValueLabel.text = "0";
		SocialTabPositionTween.gameObject.transform.localPosition = new Vector3(-515, 0, 0);

		// On Facebook platforms the Game Center button is hidden and the Facebook and Twitter
		// buttons move into its space.
		if (AVFacebookManager.Instance().SupportedPlatforms())
		{
            NGUITools.SetActive(GameCenterButton.gameObject, false);
			FacebookButton.gameObject.transform.localPosition = new Vector3(-100, 0, 0);
			TwitterButton.gameObject.transform.localPosition = new Vector3(70, 0, 0);

			ShowFacebook();
		}
		else
		{
			NGUITools.SetActive(MoreCoinsButton.gameObject, false);
			NGUITools.SetActive(FacebookButton.gameObject, false);
			NGUITools.SetActive(TwitterButton.gameObject, false);
			NGUITools.SetActive(SocialTabPositionTween.gameObject, false);

			NGUITools.SetActive(FriendA.ParentObject, false);
			NGUITools.SetActive(FriendB.ParentObject, false);
			NGUITools.SetActive(FriendC.ParentObject, false);

			FacebookLoginLabel.text = "Play on your mobile device to compete with Facebook Friends!";

     		// Resizes each button background to its sprite's native size. Each button needs a
     		// child named Background.
     		HomeButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().MakePixelPerfect();
     		StoreButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().MakePixelPerfect();
     		PlayAgainButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().MakePixelPerfect();
		}

		UpdateNumUpgradesAvailable();

		// The handle is stored so SkipAnimatedShow can stop this routine.
		_animatedShowRoutine = StartCoroutine(AnimatedShow());

		AchievementData.SendAchievementsToGameCenter();

        // How many runs has the player done in total since fresh install?
		NGUITools.SetActive(MoreGamesButton.gameObject, false);
		// MoreGamesButton is hidden but still repositioned, and Play Again moves to x 168.
		MoreGamesButton.transform.localPosition = new Vector3(0.0f, 117.0f, 0.0f);
        PlayAgainButton.transform.localPosition = new Vector3(168.0f, 0.0f, 0.0f);

		// The persisted run count goes up once per Show. Going from 4 to 5 gives 5 % 5 == 0, so
		// the Runs event is sent.
		int totalRunCount = PlayerPrefs.GetInt("TotalNumberOfRuns",0);
		totalRunCount++;

		int numRunsForApp = PlayerPrefs.GetInt("NumTimesOpenedApp",0);

		// While the app has been opened at most once, every run also sends a first-open event with
		// the run count.
		if(numRunsForApp <= 1)
			GA.Event("FirstOpen", "RunsCompleted", totalRunCount.ToString());
		
		if((totalRunCount % 5) == 0)
			GA.Event("Runs", "RunsCompleted", totalRunCount.ToString());

		PlayerPrefs.SetInt("TotalNumberOfRuns", totalRunCount);

		// The video is offered only if it was not already watched this run.
		SetCanWatchAdForDoubleCoins(!_hasWatchedVideoAdThisRun);

		// The banner shows only after a consent choice. Otherwise the consent form is shown when
		// the region is EEA or unknown.
		if (NMenuManager.Manager.GetConsentForm().hasPickedConsent)
		{
			androidAdvertWeb.transform.localPosition = new Vector3(-120, 0, 0);
			AVAdwhirlManager.Instance.ShowAdvertAtBase(AVAdwhirlManager.BannerAdSlot.MainMenu);
		}
		else
		{
			if (NMenuManager.Manager.GetConsentForm().isInEEAOrUnknown)
				NMenuManager.Manager.DisplayConsentForm();
		}
	}

	/// <summary>
	/// While the stored flag is 0 (its default), the video button stays hidden and screenRatio
	/// picks between the more-coins and resource pack buttons. Otherwise the pack button is hidden,
	/// and the video and more-coins buttons swap according to enabled.
	/// </summary>
	private void SetCanWatchAdForDoubleCoins(bool enabled)
	{
		if (PlayerPrefs.GetInt("somegreatkey", 0) == 0)
		{
			
			if(screenRatio < 1.49f){
				NGUITools.SetActive(resourcePackInfoButton.gameObject, false);
				NGUITools.SetActive(MoreCoinsButton.gameObject, true);
				NGUITools.SetActive(watchVideoAdButton.gameObject, false);		
			}else{
				NGUITools.SetActive(resourcePackInfoButton.gameObject, true);
				NGUITools.SetActive(MoreCoinsButton.gameObject,false);
				NGUITools.SetActive(watchVideoAdButton.gameObject, false);		
			}
		}
		else
		{
			NGUITools.SetActive(resourcePackInfoButton.gameObject, false);
			NGUITools.SetActive(watchVideoAdButton.gameObject, enabled);
			NGUITools.SetActive(MoreCoinsButton.gameObject, !enabled);
		}
	}

	/// <summary>
	/// Closes the pack panel and hides its button. The video button returns only if unwatched this
	/// run, with more-coins taking its place otherwise.
	/// </summary>
	public void AfterBuyingResourcePackOnDeathScreen()
	{
		resourcePackInfoPanel.SetActive(false);
		NGUITools.SetActive(resourcePackInfoButton.gameObject, false);
		NGUITools.SetActive(watchVideoAdButton.gameObject, !_hasWatchedVideoAdThisRun);
		NGUITools.SetActive(MoreCoinsButton.gameObject, _hasWatchedVideoAdThisRun);
	}

	/// <summary>
	/// Both branches reactivate the Facebook button. The received-reward check only decides between
	/// login art and post-score art.
	/// </summary>
	private void ShowFacebook()
	{
		NGUITools.SetActive(FacebookButton.gameObject, AVFacebookManager.Instance().IsLoggedIn());
		if (!AVFacebookManager.Instance().HasRecievedFacebookReward())
			SetFacebookAsLogin();
		else
			SetFacebookAsPostScore();

		LoadFacebookScores();
	}

	/// <summary>
	/// Destroys the prop and unloads assets after base.Hide, then cancels any automatic
	/// interstitial and hides the banner.
	/// </summary>
	public override void Hide()
	{
		base.Hide();

		if (lastCostume != null)
		{
			Destroy(lastCostume);
		}
		Resources.UnloadUnusedAssets();

		AVInterstitialManager.Instance.CancelAutoShowInterstitial(true);
		AVAdwhirlManager.Instance.HideAdvert();
	}

	/// <summary>
	/// Counts upgrade types whose next level is affordable. Levels run up to 5, and each price
	/// table is indexed by the current level. For example, Sprint level 2 with a price of 500 at
	/// index 2 and 600 coins to spend counts one. At zero the badge parent is hidden.
	/// </summary>
	public void UpdateNumUpgradesAvailable()
	{
		int numUpgradesAvailable = 0;

		if (GameData.TimeSlowlevel < 5 && GameData.CoinsToSpend >= PlayerData.TimeSlowPrices[GameData.TimeSlowlevel])
		{
			numUpgradesAvailable++;
		}
		if (GameData.SprintLevel < 5 && GameData.CoinsToSpend >= PlayerData.SprintPrices[GameData.SprintLevel])
		{
			numUpgradesAvailable++;
		}
		if (GameData.InvincibilityLevel < 5 && GameData.CoinsToSpend >= PlayerData.InvincibilityPrices[GameData.InvincibilityLevel])
		{
			numUpgradesAvailable++;
		}
		if (GameData.CoinMultiplierLevel < 5 && GameData.CoinsToSpend >= PlayerData.CoinMultiplierPrices[GameData.CoinMultiplierLevel])
		{
			numUpgradesAvailable++;
		}
		if (GameData.MagnetLevel < 5 && GameData.CoinsToSpend >= PlayerData.MagnetPrices[GameData.MagnetLevel])
		{
			numUpgradesAvailable++;
		}
		if (GameData.TripleValueLevel < 5 && GameData.CoinsToSpend >= PlayerData.TripleValuePrices[GameData.TripleValueLevel])
		{
			numUpgradesAvailable++;
		}

		if (numUpgradesAvailable > 0)
		{
			StoreItemsAvailableLabel.text = numUpgradesAvailable.ToString();
			StoreItemsAvailableParent.SetActive(true);
		}
		else
		{
			StoreItemsAvailableParent.SetActive(false);
		}
	}

	/// <summary>
	/// Like the other navigation handlers, a tap during animation only skips ahead. Otherwise the
	/// panels slide out first and the menu switch runs in the callback.
	/// </summary>
	public void PlayAgainButtonOnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent("LevelEndNav", "Play", "Button");
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);

			StartCoroutine(AnimatedHide(() =>
				{
					NMenuManager.Manager.RestartGame();
					NMenuManager.Manager.DisplayPlayMenu();
				}));
		}
		else {
			SkipAnimatedShow();
		}
	}

	void StoreButtonOnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent("LevelEndNav", "Store", "Button");
			AudioManager.PlayMenuForward();
			StartCoroutine(AnimatedHide(() =>
				{
					NMenuManager.Manager.DisplayStoreMenu();
				}));
		}
		else
		{
			SkipAnimatedShow();
		}
	}

	/// <summary>
	/// The callback pops this menu, shows the main menu and ends the game, in that order.
	/// </summary>
	void HomeButtonOnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent("LevelEndNav", "Home", "Button");
			AudioManager.PlayMenuBack();
			StartCoroutine(AnimatedHide(() =>
				{
					NMenuManager.Manager.PopMenu();
					
					NMenuManager.Manager.DisplayMainMenu();
					NMenuManager.Manager.EndGame();
				}));
		}
		else
		{
			SkipAnimatedShow();
		}
	}

	/// <summary>
	/// The device back key acts exactly like the Home button.
	/// </summary>
	public override void OnBackButtonPressed()
	{
		HomeButtonOnClick(null, null);
	}

	private void SocialTabOpenClick(object sender, EventArgs e)
	{
		StartCoroutine(OpenSocialTab());
		Flurry.TrackEvent("SocialTabOpen");
	}

	private void SocialTabCloseClick(object sender, EventArgs e)
	{
		StartCoroutine(CloseSocialTab());
	}

	/// <summary>
	/// Opens the offer wall after the hide animation; both analytics events are sent when the tap
	/// starts the hide.
	/// </summary>
	private void MoreCoinsButtonOnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			AudioManager.PlayMenuForward();
			StartCoroutine(AnimatedHide(() =>
				{
					NMenuManager.Manager.DisplayOfferWall();
				}));
			Flurry.TrackEvent("LevelEndNav", "OfferWall", "Button");
			Flurry.TrackEvent("OpenWall", "Level End", "Location");
		}
		else {
			SkipAnimatedShow();
		}
	}

	/// <summary>
	/// Forwards to the Facebook handler, which itself checks IsPanelShowing, and adds tap-to-login
	/// analytics.
	/// </summary>
	private void FacebookTapToLoginButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing())
		{
			FacebookButtonOnClick(sender, e);
			Flurry.TrackEvent("TapToLoginLevelEnd");
			Flurry.TrackEvent("SocialLogin", "Facebook", "Platform", "Level End Tap To Login", "Location");
		}
	}

	private void GameCenterButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing())
		{
			AVGameCenterUnity.ShowLeaderboards();
			Flurry.TrackEvent("OpenGameCenter", "Level End", "Location");
		}
	}

	/// <summary>
	/// The first press (TwitterLiked 0) posts a fixed promotional message, grants 250 coins once
	/// and saves player data. Later presses post the run score at most once per run, guarded by
	/// HasPostedToTwitter.
	/// </summary>
	private void TwitterButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing())
		{
            if (PlayerData.TwitterLiked == 0)
            {
                AVTwitterUnity.Instance.PostMessage("I'm playing Angry Gran Run on my phone! Get it at", "https://game.example/get", new string[]{"AngryGran"});

                PlayerData.TwitterLiked = 1;
                PlayerData.Coins += 250;
				NMenuManager.Manager.UpdateMenuCoinDisplay();
				AudioManager.PlayShopUpgrade();
          		AudioManager.PlayMenuForward();
				
				SetTwitterAsPostScore();
				
				Flurry.TrackEvent("SocialLogin", "Twitter", "Platform", "Level End Button", "Location");
                PlayerData.SaveAll();
            }
            else if (!GameData.HasPostedToTwitter)
            {
                GameData.HasPostedToTwitter = true;

                StringBuilder sb = new StringBuilder();
                sb.Append("I just got a score of ");
                sb.Append(AVUtility.NumberWithCommas((int)GameData.ScoreThisRun));
                sb.Append(" in Angry Gran Run! Try and beat me by getting it at");

                AVTwitterUnity.Instance.PostMessage(sb.ToString(), "https://game.example/share", new string[]{"AngryGran"});
				
				Flurry.TrackEvent("SocialShare", "Twitter", "Platform", "Level End Button", "Location");
            }
				AudioManager.PlayMenuForward();
		}
	}

	/// <summary>
	/// Offline presses only show a message box. The first press logs in and grants 1000 coins once,
	/// later presses post the score when logged in, and otherwise login is retried.
	/// </summary>
	private void FacebookButtonOnClick(object sender, EventArgs e)
	{
		if (IsPanelShowing())
		{
			bool isOnline = AVAndroidInterface.isOnline();
				
			if(isOnline)
			{
				if (PlayerData.FacebookLiked == 0)
				{
					AVFacebookManager.Instance().CallFBLogin();
					
					// The button stays hidden until ChangeFacebookButtonOnLogin sees the login
					// finish and swaps in the post-score art.
					NGUITools.SetActive(FacebookButton.gameObject, false);
					StartCoroutine(ChangeFacebookButtonOnLogin());
	
					// The coins are granted when login is requested, not when it completes.
					PlayerData.FacebookLiked = 1;
					PlayerData.Coins += 1000;
					NMenuManager.Manager.UpdateMenuCoinDisplay();
		
					hasAttemptedToLogin = true;
					FacebookLoginLabel.text = "Attempting to Login ...";
					
					GA.Event("Facebook","Login","DeathScreen");
					
					Flurry.TrackEvent("SocialLogin", "Facebook", "Platform", "Level End Button", "Location");
	
				}
				else if (AVFacebookManager.Instance().IsLoggedIn())
				{
					// Scores of 0 or 1 are not posted.
					if (GameData.ScoreThisRun > 1)
					{
						GameData.HasPostedToFacebook = true;
	
						StringBuilder sb = new StringBuilder();
						sb.Append("I just got a massive score of ");
						sb.Append(AVUtility.NumberWithCommas((int)GameData.ScoreThisRun));
						sb.Append(" on Angry Gran Run! Try and beat me by downloading Angry Gran Run!");
						AVFacebookManager.Instance().PostWall(sb.ToString());
						AVFacebookManager.Instance().PublishScore((int)GameData.ScoreThisRun);
						
						Flurry.TrackEvent("SocialShare", "Facebook", "Platform", "Level End Button", "Location");
						
						hasAttemptedToLogin = true;
						FacebookLoginLabel.text = "Attempting to Login ...";
					}
				}
				else
				{
					hasAttemptedToLogin = true;
					FacebookLoginLabel.text = "Attempting to Login ...";
					AVFacebookManager.Instance().CallFBLogin();
					GA.Event("Facebook","Login","DeathScreen");
				}
	
			}else
			{
				AVMsgBox.Show("No Internet","Your internet connection is not active. Please turn it on and try again later.");
			}
			AudioManager.PlayMenuForward();
		}
	}


	private void OnCostumeButtonPress(System.Object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			Flurry.TrackEvent("LevelEndNav", "Costumes", "Button");
			AudioManager.PlayMenuForward();
			StartCoroutine(AnimatedHide(() =>
				{
					NMenuManager.Manager.DisplayCostumePanel();
				}));
		}
		else {
			SkipAnimatedShow();
		}
	}

	/// <summary>
	/// Swaps the button's sprites to the login art and resizes the sprite to 160 by 116.
	/// </summary>
	private void SetFacebookAsLogin()
	{
		NGUITools.SetActive(FacebookButton.gameObject, true);
		
		UIImageButton buttonBackground = FacebookButton.GetComponent<UIImageButton>();
		
		facebookButtonSprite.spriteName = "button-facebook250sml-normal";
		
		buttonBackground.normalSprite = "button-facebook250sml-normal";
		buttonBackground.hoverSprite = "button-facebook250sml-normal";
		buttonBackground.pressedSprite = "button-facebook250sml-press";

		facebookButtonSprite.transform.localScale = new Vector3(160,116,0);
	}

	/// <summary>
	/// Same swap with the post-score art at 129 by 95.
	/// </summary>
	private void SetFacebookAsPostScore()
	{
		NGUITools.SetActive(FacebookButton.gameObject, true);
		
		UIImageButton buttonBackground = FacebookButton.GetComponent<UIImageButton>();


		facebookButtonSprite.spriteName = "button-facebook-postscore";
		
		buttonBackground.normalSprite = "button-facebook-postscore";
		buttonBackground.hoverSprite = "button-facebook-postscore";
		buttonBackground.pressedSprite = "button-facebook-postscore-press";

		facebookButtonSprite.transform.localScale = new Vector3(129,95,0);
	}

	private void SetTwitterAsLogin()
	{
	}

	private void SetTwitterAsPostScore()
	{
	}

	/// <summary>
	/// Polls every half second until login succeeds or the panel closes, and changes the art only
	/// if the panel is still showing and the player is logged in.
	/// </summary>
	private IEnumerator ChangeFacebookButtonOnLogin()
	{
		while (!AVFacebookManager.Instance().IsLoggedIn() && IsPanelShowing())
		{
			yield return new WaitForSeconds(0.5f);
		}

		if (IsPanelShowing())
		{
			if (AVFacebookManager.Instance().IsLoggedIn())
			{
				SetFacebookAsPostScore();
			}
		}
		yield break;
	}

	private IEnumerator OpenSocialTab()
	{
		SocialTabCloseButton.gameObject.SetActive(true);

		// CharacterSelectHeight serves here as a 0.05-second delay, so the close button appears
		// before the open button disappears.
		yield return new WaitForSeconds(CharacterSelectHeight);

		SocialTabOpenButton.gameObject.SetActive(false);

		// The tween is reset and its start pinned to -515 so each opening slides the full distance
		// with the saved curve. TWEEN_POSITION_TIME comes from the base menu.
		SocialTabPositionTween.Reset();
		SocialTabPositionTween.gameObject.transform.localPosition = new Vector3(-515, 0, 0);
		SocialTabPositionTween.from = new Vector3(-515, 0, 0);
		SocialTabPositionTween.to = new Vector3(0, 0, 0);
		SocialTabPositionTween.duration = TWEEN_POSITION_TIME;

		SocialTabPositionTween.animationCurve = SocialTabOutwardCurve;
		SocialTabPositionTween.enabled = true;
		SocialTabPositionTween.Play(true);
	}

	private IEnumerator CloseSocialTab()
	{
		SocialTabOpenButton.gameObject.SetActive(true);

		yield return new WaitForSeconds(CharacterSelectHeight);

		SocialTabCloseButton.gameObject.SetActive(false);

		// Clears the tween's curve, then eases the tab back to x -515 over 0.15 seconds.
		SocialTabPositionTween.animationCurve = new AnimationCurve();
		AVUtility.TweenPositionEaseInOut(SocialTabPositionTween.gameObject, 0.15f, new Vector3(-515, 0, 0));
	}

	private void SkipAnimatedShow()
	{
		// A tap during the hide leaves it running, so a second tap cannot start another.
		if (hidden)
			return;

		// Mid-tally, this stops the show routine, writes the final values and repeats the steps
		// that end TallyScores. HasSeenDeathScreenThisRun is set here too, so a later Show skips
		// the count-up.
		if (_tallyingScores)
		{
			// Also stops AnimatedShow's manual MoveNext loop if it resumes.
			_terminateNestedRoutine = true;

			if (_animatedShowRoutine != null)
				StopCoroutine(_animatedShowRoutine);

			ScoreValueLabel.text = GameData.ScoreThisRun.ToString("N0");
			DistanceValueLabel.text = GameData.DistanceThisRun.ToString("N0") + "m";
			CoinValueLabel.text = GameData.CoinsCollectedOnRun.ToString("N0");

			_tallyingScores = false;

			LoadPromoTime();
			didShowPromo = false;

			if (GameData.DistanceThisRun > 100000)
				GameConstants.hasCompletedMeters = true;

			if (!GameData.IsInTutorial)
				OnPostTally();

			GameData.HasSeenDeathScreenThisRun = true;
		}

		// Cleared even when no tally was running, so the next tap navigates.
		m_Animating = false;
	}

	private IEnumerator AnimatedShow()
	{
		_terminateNestedRoutine = false;
		m_Animating = true;
		hidden = false;

		// The main panel starts above the screen at y 1000 and tweens down to -75; the bottom
		// buttons start at -240.
		MainPanelParent.transform.localPosition = new Vector3(0, 1000, 0);
		BottomButtonParent.transform.localPosition = new Vector3(0.0f, -240.0f, 0.0f);


		AVUtility.TweenPositionEaseInOut(MainPanelParent, TWEEN_POSITION_TIME, new Vector3(0f, -75f, 0f));

		// TallyScores is stepped by hand rather than through StartCoroutine, so
		// _terminateNestedRoutine can end it between steps. Yielding its Current keeps its waits
		// and child coroutines in effect.
		if (!GameData.HasSeenDeathScreenThisRun)
		{
			_terminateNestedRoutine = false;
			IEnumerator nested = TallyScores();
			while (!_terminateNestedRoutine && nested.MoveNext()) {
				yield return nested.Current;
			}
		}
		else //Dont tally the scores if already seen
		{
			ScoreValueLabel.text = GameData.ScoreThisRun.ToString("N0");
			DistanceValueLabel.text = GameData.DistanceThisRun.ToString("N0") + "m";
			CoinValueLabel.text = GameData.CoinsCollectedOnRun.ToString("N0");
		}

		// A short pause of 0.2 × 2 / 3 ≈ 0.133 seconds before input navigates again.
		yield return new WaitForSeconds(0.2f * 2f / 3f);

		hidden = false;
		m_Animating = false;
	}

	public void SavePromoTime()
	{
		// Stores the current time under a key built by ScrambleStringFlip.
		PlayerPrefs.SetString(AVUtility.ScrambleStringFlip("PromoTime"), System.DateTime.Now.ToString());
		PlayerPrefs.Save();
	}

	System.DateTime m_CurrentTimePromo;

	/// <summary>
	/// Reads the previous saved time into m_CurrentTimePromo, defaulting to now, then overwrites
	/// the store with now. Each call therefore yields the previous call's time. DateTime.Parse and
	/// ToString both use the current culture.
	/// </summary>
	public void LoadPromoTime()
	{
		var timeDate = PlayerPrefs.GetString(AVUtility.ScrambleStringFlip("PromoTime"), string.Empty);

		if (timeDate != string.Empty)
			m_CurrentTimePromo = System.DateTime.Parse(timeDate);
		else
			m_CurrentTimePromo = System.DateTime.Now;

		SavePromoTime();
	}

	void OpenPromo()
	{
		NMenuManager.Manager.DisplayPromotionMenu();
	}

	/// <summary>
	/// hidden is set first so taps during the slide-out are ignored by SkipAnimatedShow. The
	/// callback runs only after TWEEN_POSITION_TIME, then m_Animating clears.
	/// </summary>
	private IEnumerator AnimatedHide(Action finishAction)
	{
		hidden = true;
		m_Animating = true;
		AVAdwhirlManager.Instance.HideAdvert();


		AVUtility.TweenPositionEaseInOut(MainPanelParent, TWEEN_POSITION_TIME, new Vector3(0.0f, 1000.0f, 0.0f));
		AVUtility.TweenPositionEaseInOut(BottomButtonParent, TWEEN_POSITION_TIME, new Vector3(0.0f, -240.0f, 0.0f));

		yield return new WaitForSeconds(TWEEN_POSITION_TIME);
		finishAction();
		m_Animating = false;
	}

	bool didShowPromo = false;

	/// <summary>
	/// Fills or blanks one row. The name is passed through ShortenName with 13, and the position
	/// label is 1-based with a trailing dot. A material with an unlit transparent shader is created
	/// once per texture, and the fallback picture is used when the friend has none.
	/// </summary>
	void SetupFacebookGUI(AVFacebookFriend friend, FriendCollection friendCollection, bool isActive, int posID)
	{
		NGUITools.SetActive(friendCollection.ParentObject, isActive);

		if (isActive)
		{
			friendCollection.PositionLabel.text = posID.ToString() + ".";
			friendCollection.NameLabel.text = AVUtility.ShortenName(friend.Name, 13);
			friendCollection.ScoreLabel.text = friend.Score.ToString("N0");
			if (friendCollection.ProfilePictureTexture.material == null)
			{
				var shader = Shader.Find("Unlit/Transparent Colored");
				var material = new Material(shader);
				friendCollection.ProfilePictureTexture.material = material;
			}
			if (friend.ProfilePicture == null)
			{
				friendCollection.ProfilePictureTexture.material.mainTexture = emptyFacebookProfile;
			}
			else
			{
				friendCollection.ProfilePictureTexture.material.mainTexture = friend.ProfilePicture;
			}
		}
		else {
			friendCollection.PositionLabel.text = string.Empty;
			friendCollection.NameLabel.text = string.Empty;
			friendCollection.ScoreLabel.text = string.Empty;
		}

		friendCollection.ProfilePictureTexture.transform.localScale = new Vector3(64f, 64f, 1f);
	}

	/// <summary>
	/// Finds the player's index in the friends list, keeping the last match and 0 when absent.
	/// Within the first three, up to three rows show from the top. Otherwise the two entries above
	/// the player and the player show. For example, index 5 fills the rows from indices 3, 4 and 5,
	/// labelled 4., 5. and 6.
	/// </summary>
	public void LoadFacebookScores()
	{
		if (AVFacebookManager.Instance().SupportedPlatforms())
		{
			if (AVFacebookManager.Instance().IsLoggedIn())
			{
				List<AVFacebookFriend> fbFriends = AVFacebookManager.Instance().facebookFriends;

				int playerid = 0;

				for (int i = 0; i < fbFriends.Count; i++)
				{
					if (fbFriends[i].ID == AVFacebookManager.Instance().myFacebookID)
					{
						playerid = i;
					}
				}

				if (fbFriends.Count > 0)
				{
					if (playerid < 3)
					{
						SetupFacebookGUI(fbFriends[0], FriendA, fbFriends.Count > 0, 1);
						if (fbFriends.Count > 1)
						{
							SetupFacebookGUI(fbFriends[1], FriendB, fbFriends.Count > 1, 2);
						}
						if (fbFriends.Count > 2)
						{
							SetupFacebookGUI(fbFriends[2], FriendC, fbFriends.Count > 2, 3);
						}
					}
					else {
						int visualid = playerid + 1;
						SetupFacebookGUI(fbFriends[playerid - 2], FriendA, true, visualid - 2);
						SetupFacebookGUI(fbFriends[playerid - 1], FriendB, true, visualid - 1);
						SetupFacebookGUI(fbFriends[playerid], FriendC, true, visualid);
					}
				}
				FacebookLoginLabel.text = string.Empty;
				NGUITools.SetActive(FacebookLoginLabel.gameObject, false);
			}
			else {
				NGUITools.SetActive(FacebookLoginLabel.gameObject, true);
			}
		}
	}

	/// <summary>
	/// Waits for the panel slide, then counts score, distance and coins one after another, since
	/// each yield waits for the previous label to finish.
	/// </summary>
	private IEnumerator TallyScores()
	{
		_tallyingScores = true;
		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		yield return StartCoroutine(TallyScoreLabel((int)GameData.ScoreThisRun, ScoreValueLabel, new Vector3(-201.0f, -60.0f, 0.0f), 0));
		yield return StartCoroutine(TallyScoreLabel(GameData.DistanceThisRun, DistanceValueLabel, new Vector3(0.5f, -60.0f, 0.0f), 0));
		yield return StartCoroutine(TallyScoreLabel(GameData.CoinsCollectedOnRun, CoinValueLabel, new Vector3(198.0f, -60.0f, 0.0f), 0));

		_tallyingScores = false;

		LoadPromoTime();
		didShowPromo = false;

		// Runs longer than 100000 set the meters flag.
		if (GameData.DistanceThisRun > 100000)
			GameConstants.hasCompletedMeters = true;


		if (!GameData.IsInTutorial)
			OnPostTally();

		GameData.HasSeenDeathScreenThisRun = true;
	}

	/// <summary>
	/// Increments the play count on every call. The rating prompt depends on unratedRunCount
	/// reaching 2.
	/// </summary>
	private void OnPostTally()
	{
		PlayerData.NumTimesPlayed++;
		if (!AVRatingsManager.Manager.HasRated())
		{
			unratedRunCount++;
			if (unratedRunCount >= 2)
			{
				AVRatingsManager.Manager.AskToRate();
			}
		}

	}

	/// <summary>
	/// Each frame adds max(1, total × deltaTime × 1.5), so counting from 0 takes about 0.67 seconds
	/// whatever the total. For example, 3000 at deltaTime 0.016 gives 72 per frame, about 42
	/// frames. The value is clamped so it never overshoots.
	/// </summary>
	private IEnumerator TallyScoreLabel(int scoreForStat, UILabel label, Vector3 labelPosition, int startScore)
	{
		bool upDown = false;
		bool upDownEx = false;
		float upDownMod = 2.0f;
		float timeMod = 1.5f;

		while (startScore < scoreForStat)
		{
			startScore += (int)Mathf.Max(1.0f, scoreForStat * (Time.deltaTime * timeMod));

			if (startScore > scoreForStat)
				startScore = scoreForStat;

			// The label bobs by ±2 units, switching direction every second frame through the
			// upDownEx toggle.
			label.transform.localPosition = labelPosition + new Vector3(0.0f, upDown ? -upDownMod : upDownMod, 0.0f);

			if (upDownEx)
			{
				upDown = !upDown;
				upDownEx = false;
			}
			else {
				upDownEx = true;
			}

			label.text = startScore.ToString("N0");

			yield return new WaitForEndOfFrame();
		}

		// The position is restored and particles fire at the label. When startScore already meets
		// the total, this happens at once without counting.
		label.transform.localPosition = labelPosition;
		NMenuManager.Manager.FireMenuParticles(label.transform.position);
	}

	public override string ToString()
	{
		return "Level End";
	}

}
