/*
 * Drives the main menu screen. On Start it picks a rewarded-video network from a bundled text
 * resource, creates the gem video slot, wires the button handlers and sets the title and label to
 * their starting pose. Each Show works out which badges, promo icons and popups (first run,
 * consent, collectables, Christmas, character promotion, interstitial) appear, then stacks the
 * visible icons into two columns. Most navigation handlers run AnimatedHide, which sets
 * m_Animating, tweens the title out, waits TWEEN_POSITION_TIME and then opens the target menu, and
 * they ignore presses while m_Animating is set. The gem video reward is limited to one per
 * calendar day through a stored date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

public class MenuMain : IMenu
{
	/// <summary>
	/// AVPrefs key holding the date of the last gem reward, read by IsGemDailyRewardAvailable and
	/// written by OnVideoGivenReward.
	/// </summary>
	private const string key_MainMenuGemDate = "MainMenuGemDate";

	/// <summary>
	/// Vertical gap between stacked icons: SortPositions puts index i at y = Spacing - i * Spacing,
	/// so 130, 0, -130 and so on.
	/// </summary>
	private const float Spacing = 130f;

	public WhatsNewServerData whatNew;

	public UISprite TitleSprite;

	public UISprite StoreAlert;

	public UISprite DailyTaskAlert;

	public UISprite MissionAlert;

	public UISprite SubtitleSprite;

	public ButtonEventHandler btn_DailyTask;

	public ButtonEventHandler btn_Missions;

	public ButtonEventHandler btn_Costumes;

	public ButtonEventHandler btn_Options;

	public ButtonEventHandler btn_Store;

	public ButtonEventHandler btn_Screen;

	public ButtonEventHandler btn_Logo;

	public ButtonEventHandler btn_PlayWeb;

	public ButtonEventHandler btn_Debug;

	public ButtonEventHandler btn_ResourcePromo;

	public ButtonEventHandler btn_EasterPromo;

	public ButtonEventHandler btn_CollectableCharacter;

	public ButtonEventHandler btn_ComingSoon;

	public ButtonEventHandler btn_GemVideo;

	public ButtonEventHandler btn_DailyEvents;

	public ButtonEventHandler btn_12DaysOfXmas;

	public DayPromoData xmasPromoData;

	public GameObject xmasButtonHighlight;

	public GameObject interstitalStopper;

	public GameObject ButtonsParent;

	public GameObject TitleParentObject;

	public UILabel TapToPlayLabel;

	public Transform mysteryMachine;

	public GameObject screenshotObject;

	public TweenScale wobbleTween;

	public bool showCrossPlatformPromo = true;

	/// <summary>
	/// Set by LoadData to the timestamp stored by the previous load, or DateTime.MinValue when none
	/// was stored.
	/// </summary>
	private DateTime m_CurrentTimeStamp;

	/// <summary>
	/// Two-key name arrays handed to CreateVideoSlot for the matching adapter in Start.
	/// </summary>
	private string[] m_UnityAdsKeys = new string[2] { "UNITY_ADS_GAME_ID", "UNITY_ADS_PLACEMENT_ID" };

	private string[] m_AdmobKeys = new string[2] { "ADMOB_APP_ID", "ADMOB_AD_UNIT_ID" };

	private string[] m_AdColonyKeys = new string[2] { "ADCOLONY_APP_ID", "ADCOLONY_ZONE_ID" };

	private bool hasShownYet;

	/// <summary>
	/// Created in Start. Show, Hide and the gem button all call into it, so it must exist before
	/// the menu is shown.
	/// </summary>
	private TorriRo.VideoInterstitialSlot m_VideoSlot;

	/// <summary>
	/// Makes SetVideoAdapter read the resource only once per instance.
	/// </summary>
	private bool _hasSetVideoAdapter;

	public bool hasLaunched = true;

	public bool showInterstitial = true;

	private int pressTimes;

	private int pressTimes1;

	private int pressTimes2;

	/// <summary>
	/// The collectable menu is auto-shown only on the first Show. Later Shows go to the daily event
	/// instead.
	/// </summary>
	private bool hasShownCollect;

	/// <summary>
	/// The Christmas button and its day count are set up on the first Christmas-themed Show only.
	/// </summary>
	private bool hasSetupXmas;

	/// <summary>
	/// Keeps MoveBottomButtons from starting a second tween while one is running.
	/// </summary>
	private bool _movingButtons;

	private void Start()
	{
		// SetVideoAdapter must run before the switch below, because the switch reads
		// VideoInterstitialManager.Adapter to choose the slot type.
		SetVideoAdapter();
		SetupForScreenshots();
		InitEventHandles();
		InitWinRTSettings();
		InitDebugSettings();
		ResetTransformsForAnimation();
		MenuOfferWall.CheckForUncollectedRewards();
		// Records that the app has been launched before and saves at once.
		PlayerPrefs.SetInt("menu_AppPreviouslyLaunched", 1);
		PlayerPrefs.Save();

		// Setup video slot
		switch (TorriRo.VideoInterstitialManager.Adapter)
		{
		case TorriRo.VideoInterstitialManager.AdpaterType.ADMOB:
		{
			m_VideoSlot = TorriRo.VideoInterstitialManager.Instance.CreateVideoSlot<TorriRo.AdmobVideoSlot>("MainMenuGemButton", m_AdmobKeys, true);
			break;
		}
		case TorriRo.VideoInterstitialManager.AdpaterType.UNITY_ADS:
		{
			m_VideoSlot = TorriRo.VideoInterstitialManager.Instance.CreateVideoSlot<TorriRo.UnityAdsVideoSlot>("MainMenuGemButton", m_UnityAdsKeys, true);
			break;
		}
		}

		// These callbacks keep btn_GemVideo's visibility and the icon stack in step with the
		// slot's load state.
		m_VideoSlot.OnGivenReward += OnVideoGivenReward;
		m_VideoSlot.OnLoaded += OnVideoLoaded;
		m_VideoSlot.OnFailedToLoad += OnVideoFailedLoad;

		if (btn_DailyEvents != null)
		{
			// The daily events button is only visible when AGDailyEvents.IsProductionCode is true.
			btn_DailyEvents.gameObject.SetActive(AGDailyEvents.IsProductionCode);
		}

		AudioManager.PlayAmbientStreet();
	}

	/// <summary>
	/// Clears the interstitial blocker on both pause and resume. On resume it also tries the
	/// what's-new popup.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		interstitalStopper.SetActive(false);
		if (!pauseStatus)
		{
			TryDisplayWhatsNewPopup();
		}
	}

	private void SetupForScreenshots()
	{
		if (GameConstants.screenshotMode)
		{
			screenshotObject.SetActive(false);
		}
	}

	private void InitEventHandles()
	{
		// The blocker follows the interstitial: on while presented, off when dismissed.
		AVInterstitialManager.Instance.InterstitialPresentedAction += OnInterstitialPresented;
		AVInterstitialManager.Instance.InterstitialDismissedAction += OnInterstitialDismissed;
		btn_Logo.onTouchUpInside += btn_Logo_OnClick;
		btn_DailyTask.onTouchUpInside += btn_DailyTask_OnClick;
		btn_Missions.onTouchUpInside += btn_Missions_OnClick;
		btn_Costumes.onTouchUpInside += btn_Costumes_OnClick;
		btn_Options.onTouchUpInside += btn_Options_OnClick;
		btn_Store.onTouchUpInside += btn_Store_OnClick;
		btn_Screen.onTouchUpInside += btn_Screen_OnClick;
		btn_Debug.onTouchUpInside += btn_Debug_OnClick;
		// The web play button shares the screen-tap handler, so it also starts a game.
		btn_PlayWeb.onTouchUpInside += btn_Screen_OnClick;
		btn_ResourcePromo.onTouchUpInside += btn_ResourcePromo_OnClick;
		btn_EasterPromo.onTouchUpInside += btn_EasterPromo_OnClick;
		btn_CollectableCharacter.onTouchUpInside += btn_CollectableCharacter_OnClick;
		btn_ComingSoon.onTouchUpInside += btn_ComingSoon_OnClick;
		btn_GemVideo.onTouchUpInside += btn_GemVideo_OnClick;
		btn_DailyEvents.onTouchUpInside += btn_DailyEvent_OnClick;
		btn_12DaysOfXmas.onTouchUpInside += DayButtonOnClick;
	}

	private void InitWinRTSettings()
	{
		if (!AVApplication.HasTouchscreen())
		{
			// Replaces the tap prompt text when the device reports no touchscreen.
			TapToPlayLabel.text = "PRESS SCREEN TO PLAY!";
		}
	}

	private void InitDebugSettings()
	{
		btn_Debug.gameObject.SetActive(GameConstants.enableDebugButton);
		// When skipping the tutorial, the prefs and GameData are both updated, so Show's first-run
		// check also treats the tutorial as finished.
		if (GameConstants.ShouldSkipTutorialInEditor)
		{
			PlayerPrefs.SetInt("Tutorial", 1);
			GameData.IsInTutorial = false;
			PlayerPrefs.SetInt("FinishedTutorial", 1);
		}
	}

	private void OnInterstitialPresented()
	{
		TorriRo.Debug.Trace("MenuMain", "OnInterstitialPresented");
		interstitalStopper.SetActive(true);
	}

	private void OnInterstitialDismissed()
	{
		TorriRo.Debug.Trace("MenuMain", "OnInterstitialDismissed");
		interstitalStopper.SetActive(false);
	}

	private void btn_Logo_OnClick(object sender, EventArgs e)
	{
		// Reset before Play restarts the wobble from its first frame on every tap, even
		// mid-wobble.
		wobbleTween.enabled = true;
		wobbleTween.Reset();
		wobbleTween.Play(true);
	}

	private void btn_ResourcePromo_OnClick(object sender, EventArgs e)
	{
		NMenuManager.Manager.DisplayResourcePackPromoMenu();
	}

	private void btn_EasterPromo_OnClick(object sender, EventArgs e)
	{
		// Only acts in March. Show also hides this button outside March.
		if (DateTime.Now.Month == 3)
		{
			NMenuManager.Manager.DisplayEasterBunny();
		}
	}

	private void btn_Screen_OnClick(object sender, EventArgs e)
	{
		// While a hide animation runs, the tap is ignored. Otherwise PlayGame runs after the tween
		// delay, while the sound plays at once.
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.PlayGame();
			}));
			AudioManager.Manager.PlaySound(AudioManager.Manager.MenuBongoTry);
		}
	}

	private void btn_Store_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayStoreMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_Options_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayOptionsMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_Costumes_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayCostumePanel();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_Missions_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayMissionsMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_DailyTask_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayDailyTaskMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_ComingSoon_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayComingSoonMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_GemVideo_OnClick(object sender, EventArgs e)
	{
		// Audio is stopped before the video. The reward arrives later through OnVideoGivenReward.
		AudioManager.StopAllAudio();
		m_VideoSlot.Show();
	}

	private void DayButtonOnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayXmasMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_Debug_OnClick(object sender, EventArgs e)
	{
		NMenuManager.Manager.DisplayDebugMenu();
	}

	private void btn_CollectableCharacter_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				NMenuManager.Manager.DisplayCollectableMenu();
			}));
			AudioManager.PlayMenuForward();
		}
	}

	private void btn_DailyEvent_OnClick(object sender, EventArgs e)
	{
		if (!m_Animating)
		{
			// Presents the daily event popup over the menu without hiding it.
			AGDailyEvents.Instance.GetPopupWindow().Present();
			AudioManager.PlayMenuForward();
		}
	}

	private void TryDisplayWhatsNewPopup()
	{
	}

	private void TryShowInterstitial()
	{
		// No interstitial during the tutorial. Clearing HasLaunched means the launch case fires
		// only once.
		if (GameData.IsInTutorial)
		{
			return;
		}
		if (GameData.HasLaunched || GameData.HasJustBeenInRun)
		{
			GameData.HasLaunched = false;
			AVInterstitialManager.Instance.ShowInterstitial(false);
			StartCoroutine(ShowBlacker());
		}
	}

	private IEnumerator ShowBlacker()
	{
		// The blocker covers the menu for 2.5 seconds, and only when some network is reachable.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			interstitalStopper.SetActive(true);
			yield return new WaitForSeconds(2.5f);
			interstitalStopper.SetActive(false);
		}
	}

	private void CheckForCharacterPromo()
	{
		MenuPromotion promoMenu = NMenuManager.Manager.GetPromoMenu();
		AGCharacterData dataForID = AGCharacterData.GetDataForID(promoMenu.costumeID);
		if (dataForID != null)
		{
			TorriRo.Debug.Trace("Sam: Attempt promotion for: " + dataForID.Name + " [ID: " + promoMenu.costumeID + "]");
			// Promotes any locked, special-enabled costume except ID 12. Turning off both flags
			// stops later Shows from trying the interstitial or this promo again.
			if (promoMenu.costumeID != 12 && !dataForID.IsUnlocked && promoMenu.isSpecialEnabled)
			{
				showCrossPlatformPromo = false;
				showInterstitial = false;
				NMenuManager.Manager.DisplayPromotionMenu();
			}
		}
	}

	private void UpdateCollectableCostumeButton()
	{
		// The button is shown before the monthly cutoff while the collectable is still locked. The
		// icons are then restacked.
		btn_CollectableCharacter.gameObject.SetActive(DateTime.Now < csGranRun.monthlyCollectableCutOffDate && !MenuCollectables.HasUnlocked());
		UpdateIconButtonPositions();
	}

	private void UpdateIconButtonPositions()
	{
		// Icons are placed in list order and inactive ones are skipped, so the column has no gaps.
		// For example, with only ResourcePromo and DailyEvents active, they land at y 130 and 0.
		List<GameObject> promoButtons = new List<GameObject>();

		AddIfActive(btn_ComingSoon.gameObject, promoButtons);
		AddIfActive(btn_ResourcePromo.gameObject, promoButtons);
		AddIfActive(btn_EasterPromo.gameObject, promoButtons);
		AddIfActive(btn_12DaysOfXmas.gameObject, promoButtons);
		AddIfActive(btn_DailyEvents.gameObject, promoButtons);

		SortPositions(promoButtons);

		List<GameObject> rewardButtons = new List<GameObject>();

		AddIfActive(btn_GemVideo.gameObject, rewardButtons);
		// The mystery prize menu's popup button is placed in this menu's reward column.
		AddIfActive(NMenuManager.Manager.m_MysteryPrizeMenu.openPopup.gameObject, rewardButtons);
		AddIfActive(btn_CollectableCharacter.gameObject, rewardButtons);

		SortPositions(rewardButtons);
	}

	private void AddIfActive(GameObject icon, List<GameObject> iconsList)
	{
		// activeSelf checks only the icon's own flag, not its parents'.
		if (icon != null && icon.activeSelf)
		{
			iconsList.Add(icon);
		}
	}

	private void SortPositions(List<GameObject> iconsList)
	{
		for (int i = 0; i < iconsList.Count; i++)
		{
			// Only y changes. For example, three icons get y 130, 0 and -130, and x and z are
			// reset to 0.
			iconsList[i].transform.localPosition = new Vector3(0f, Spacing - i * Spacing, 0f);
		}
	}

	/// <summary>
	/// Calls to this method are removed by the compiler unless UNITY_EDITOR is defined.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	private static void UnitTestIsCurrentVersionLower(string current, string cmp)
	{
		TorriRo.Debug.Trace("UnitTestIsCurrentVersionLower", "(" + current + " - " + cmp + "): " + IsCurrentVersionLower(current, cmp));
	}

	/// <summary>
	/// Compares dot-separated integer parts from left to right, and the first differing part
	/// decides. When all shared parts are equal, extra parts in cmp make current lower ("1.2" vs
	/// "1.2.1" gives true), while extra parts in current give false ("1.2.0" vs "1.2"). Null or
	/// non-numeric input is caught and gives false.
	/// </summary>
	private static bool IsCurrentVersionLower(string current, string cmp)
	{

		try
		{
			string[] currentParts = current.Split('.');
			string[] cmpParts = cmp.Split('.');
			for (int i = 0; i < currentParts.Length; i++)
			{
				if (i < cmpParts.Length)
				{
					int currentPart = int.Parse(currentParts[i]);
					int cmpPart = int.Parse(cmpParts[i]);
					if (currentPart > cmpPart)
					{
						return false;
					}
					if (currentPart < cmpPart)
					{
						return true;
					}
					continue;
				}

				return false;
			}
			if (cmpParts.Length > currentParts.Length)
			{
				return true;
			}
		}
		catch (Exception)
		{
		}
		return false;
	}

	private void SetVideoAdapter()
	{
		if (!_hasSetVideoAdapter)
		{
			// Text equal to the ADMOB enum name selects AdMob, and any other non-empty text
			// selects Unity Ads. Empty text leaves Adapter as it was, but the flag is still set.
			TextAsset textAsset = (TextAsset)Resources.Load("VideoAdapter");
			if (textAsset.text != string.Empty)
			{
				TorriRo.Debug.Trace("AV VideoAdapter: [" + textAsset.text + "]");
				if (textAsset.text == TorriRo.VideoInterstitialManager.AdpaterType.ADMOB.ToString())
				{
					TorriRo.Debug.Trace("AV Using VideoAdapter: " + TorriRo.VideoInterstitialManager.AdpaterType.ADMOB.ToString());
					TorriRo.VideoInterstitialManager.Adapter = TorriRo.VideoInterstitialManager.AdpaterType.ADMOB;
				}
				else
				{
					TorriRo.Debug.Trace("AV Using VideoAdapter: " + TorriRo.VideoInterstitialManager.AdpaterType.UNITY_ADS.ToString());
					TorriRo.VideoInterstitialManager.Adapter = TorriRo.VideoInterstitialManager.AdpaterType.UNITY_ADS;
				}
			}
			else
			{
				TorriRo.Debug.Trace("AV VideoAdapter File conatins no valid info.");
			}
			_hasSetVideoAdapter = true;
		}
	}

	public void OnVideoGivenReward()
	{
		// The button is hidden on every reward. A gem is granted, and today's date stored, only if
		// today hasn't already been claimed.
		btn_GemVideo.gameObject.SetActive(false);
		if (IsGemDailyRewardAvailable)
		{
			AVPrefs.SetDateTime(key_MainMenuGemDate, DateTime.Now.Date);
			AGRewards.AwardGems(1);
		}
		UpdateIconButtonPositions();
	}

	public void OnVideoLoaded()
	{
		// A video that loads after today's gem is claimed is treated like a failed load, so the
		// button stays hidden.
		if (!IsGemDailyRewardAvailable)
		{
			OnVideoFailedLoad();
		}
		else
		{
			btn_GemVideo.gameObject.SetActive(true);
		}
		UpdateIconButtonPositions();
	}

	public void OnVideoFailedLoad()
	{
		btn_GemVideo.gameObject.SetActive(false);
		UpdateIconButtonPositions();
	}

	public bool IsGemDailyRewardAvailable
	{
		get
		{
			// The default of 2000-01-01 makes the reward available to a player who never claimed.
			// Only the dates are compared, so a claim at 23:59 yesterday allows one today.
			return (AVPrefs.GetDateTime(key_MainMenuGemDate, new DateTime(2000, 1, 1)).Date < DateTime.Now.Date);
		}
	}

	public override void OnDebugUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			// Debug shortcut: the space key opens the daily event popup.
			btn_DailyEvent_OnClick(null, null);
		}
	}

	public void SaveData(string cutOffTime)
	{
		// Stores the current time as text, under a key derived from cutOffTime by
		// AVUtility.ScrambleStringFlip.
		PlayerPrefs.SetString(AVUtility.ScrambleStringFlip(cutOffTime), DateTime.Now.ToString());
		PlayerPrefs.Save();
	}

	public void LoadData(string cutOffTime)
	{
		// Reads the previous timestamp, then overwrites it with now, so m_CurrentTimeStamp holds
		// the time of the previous load. DateTime.Parse throws if the stored text can't be parsed.
		string @string = PlayerPrefs.GetString(AVUtility.ScrambleStringFlip(cutOffTime), string.Empty);
		if (@string != string.Empty)
		{
			m_CurrentTimeStamp = DateTime.Parse(@string);
		}
		else
		{
			m_CurrentTimeStamp = DateTime.MinValue;
		}
		SaveData(cutOffTime);
	}

	public override void Show()
	{
		base.Show();
		// Cleared at the very start of every Show.
		GameData.HasJustBeenInRun = false;
		bool startedFirstRun = false;
		// On the very first launch before the tutorial, the menu marks InitalPlay and goes
		// straight into play. The promo and popup block below is then skipped. Otherwise the
		// consent form appears until consent is picked.
		if (PlayerPrefs.GetInt("FinishedTutorial") == 0 && PlayerPrefs.GetInt("InitalPlay") == 0)
		{
			PlayerPrefs.SetInt("InitalPlay", 1);
			PlayerPrefs.Save();
			startedFirstRun = true;
			btn_Screen_OnClick(null, EventArgs.Empty);
		}
		else if (!NMenuManager.Manager.GetConsentForm().hasPickedConsent)
		{
			NMenuManager.Manager.DisplayConsentForm();
		}
		if (!startedFirstRun)
		{
			if (MenuCollectables.isCollectablesActive)
			{
				if (!hasShownCollect)
				{
					hasShownCollect = true;
					// Before the cutoff with the collectable still locked, the collectable menu
					// opens. Otherwise the daily event is shown.
					if (!MenuCollectables.HasUnlocked() && DateTime.Now <= csGranRun.monthlyCollectableCutOffDate)
					{
						NMenuManager.Manager.DisplayCollectableMenu();
					}
					else
					{
						AGDailyEvents.Instance.DisplayDailyEvent();
					}
				}
				else
				{
					AGDailyEvents.Instance.DisplayDailyEvent();
				}
			}
			if (AGTheme.CurrentTheme == AGTheme.Xmas)
			{
				if (!hasSetupXmas)
				{
					MenuDayPromo xmasMenu = NMenuManager.Manager.m_XmasMenu;
					hasSetupXmas = true;
					xmasPromoData = NMenuManager.Manager.m_XmasMenu.dayPromoData;
					xmasPromoData.LoadData();
					// For example, promoDays 12 with 5 completed shows 7. The button stays visible
					// while the count is 0 or more and the Snowman is locked.
					int daysRemaining = xmasMenu.promoDays - xmasPromoData.NumberDaysCompleted;
					if (!AGCharacterData.Snowman.IsUnlocked && daysRemaining >= 0)
					{
						NGUITools.SetActive(btn_12DaysOfXmas.gameObject, true);
						xmasMenu.daysRemainingLabelMainMenu.text = daysRemaining.ToString();
					}
					else
					{
						NGUITools.SetActive(btn_12DaysOfXmas.gameObject, false);
					}
				}
			}
			else
			{
				NGUITools.SetActive(btn_12DaysOfXmas.gameObject, false);
			}
		}
		StartCoroutine(AnimatedShow());
		AchievementData.SendAchievementsToGameCenter();
		NGUITools.SetActive(btn_PlayWeb.gameObject, false);
		// Store badge appears only on sale days.
		if (SaleManager.IsSaleDay())
		{
			NGUITools.SetActive(StoreAlert.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(StoreAlert.gameObject, false);
		}
		if (MissionAlert != null)
		{
			if (PlayerData.ShowingNewMissionTag)
			{
				NGUITools.SetActive(MissionAlert.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(MissionAlert.gameObject, false);
			}
		}
		if (DailyTaskAlert != null)
		{
			if (PlayerData.ShowingNewDailyMissionTag)
			{
				NGUITools.SetActive(DailyTaskAlert.gameObject, true);
			}
			else
			{
				NGUITools.SetActive(DailyTaskAlert.gameObject, false);
			}
		}
		if (SubtitleSprite != null)
		{
			NGUITools.SetActive(SubtitleSprite.gameObject, false);
		}
		MenuCostume costumeMenu = NMenuManager.Manager.GetCostumeMenu();
		// Hides the Easter button unless the bunny is still locked and it is March.
		if (!costumeMenu.Characters.IsCharacterLocked(GranRunCharacters.CharacterNames.EasterBunny) || DateTime.Now.Month != 3)
		{
			btn_EasterPromo.gameObject.SetActive(false);
		}
		// The resource pack button is shown once its promo has been seen and stays until it is
		// completed.
		if (NMenuManager.Manager.GetResourcePackPromoMenu().HasShown() && !NMenuManager.Manager.GetResourcePackPromoMenu().HasCompleted())
		{
			btn_ResourcePromo.gameObject.SetActive(true);
		}
		else
		{
			btn_ResourcePromo.gameObject.SetActive(false);
		}
		UpdateCollectableCostumeButton();
		TryDisplayWhatsNewPopup();
		// When the slot is already loaded, OnVideoLoaded is reused so the daily-claim check still
		// applies.
		if (m_VideoSlot.IsReady)
		{
			OnVideoLoaded();
		}
		else
		{
			btn_GemVideo.gameObject.SetActive(false);
		}
		// On every Show, the highlight is refreshed from reloaded day data. The button hides once
		// the Snowman is unlocked. btn_12DaysOfXmas.enabled refers to the component, not the
		// GameObject.
		if (xmasPromoData != null && xmasButtonHighlight != null && btn_12DaysOfXmas != null && btn_12DaysOfXmas.enabled)
		{
			xmasPromoData.LoadData();
			xmasButtonHighlight.SetActive(xmasPromoData.CheckNumberOfDaysCompleted());
			btn_12DaysOfXmas.gameObject.SetActive(!AGCharacterData.Snowman.IsUnlocked);
		}
		if (showInterstitial)
		{
			TryShowInterstitial();
		}
		if (showCrossPlatformPromo && !GameData.IsInTutorial)
		{
			CheckForCharacterPromo();
		}
		// Restacks last, after every visibility change made above.
		UpdateIconButtonPositions();
	}

	public override void Hide()
	{
		base.Hide();
		// Pending automatic interstitial and video shows are cancelled when the menu hides.
		AVInterstitialManager.Instance.CancelAutoShowInterstitial(false);
		m_VideoSlot.CancelAutoShow();
	}

	private IEnumerator MoveBottomButtons(Vector3 pos)
	{
		// Calls made while a move is in progress are dropped, not queued.
		if (!_movingButtons)
		{
			_movingButtons = true;
			AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, pos);
			yield return new WaitForSeconds(TWEEN_POSITION_TIME);
			_movingButtons = false;
		}
	}

	private IEnumerator AnimatedShow()
	{
		// Snaps back to the hidden pose first, so the fade-in and title slide to y -250 always
		// start from the same place.
		ResetTransformsForAnimation();

		TweenAlpha.Begin(TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 1f);

		AVUtility.TweenPositionEaseInOut(TitleParentObject, TWEEN_POSITION_TIME, new Vector3(0f, -250f, 0f));
		yield break;
	}

	private IEnumerator AnimatedHide(Action finishAction)
	{
		// m_Animating stays true from the start of the tweens until finishAction has run, which
		// blocks the other navigation handlers.
		m_Animating = true;

		AVAdwhirlManager.Instance.HideAdvert();

		TweenAlpha.Begin(TapToPlayLabel.gameObject, TWEEN_POSITION_TIME, 0f);

		// Sends the title back to the hidden y of 142 that ResetTransformsForAnimation uses.
		AVUtility.TweenPositionEaseInOut(TitleParentObject, TWEEN_POSITION_TIME, new Vector3(0f, 142f, 0f));

		AVUtility.TweenPositionEaseInOut(ButtonsParent, TWEEN_POSITION_TIME, new Vector3(0f, 0f, 0f));

		yield return new WaitForSeconds(TWEEN_POSITION_TIME);

		finishAction();

		m_Animating = false;
	}

	private void ResetTransformsForAnimation()
	{
		// Starting pose: label invisible, title at y 142, buttons at the origin. AnimatedShow
		// tweens from here.
		TapToPlayLabel.alpha = 0f;

		TitleParentObject.transform.localPosition = new Vector3(0f, 142f, 0f);
		ButtonsParent.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public override void OnBackButtonPressed()
	{
		// Asks to quit only when no dialog is already open and the platform allows quitting.
		// Player data is saved before asking.
		if (!AVMsgBox.IsShowingDialog() && AVApplication.CanQuitToDesktop())
		{
			PlayerData.SaveAll();
			AVMsgBox.Show("Are You Sure?", "Gran still needs you to help her!" + Environment.NewLine + "Are you sure you want to quit?", AVMsgBoxType.YES_NO, OnQuitResponse);
		}
	}

	public override string ToString()
	{
		return "Main Menu";
	}

	private void OnQuitResponse(AVMsgBoxResponse response)
	{
		// A YES answer quits after the hide animation. It is ignored if an animation is already
		// running.
		if (response == AVMsgBoxResponse.YES && !m_Animating)
		{
			StartCoroutine(AnimatedHide(delegate
			{
				Application.Quit();
			}));
			AudioManager.PlayMenuBack();
		}
	}
}
