/*
 * The start of the menus: holds every menu, keeps the stack of shown menus and the run's state changes.
 * A menu pushed while another menu's Show() runs (a consent form, a popup) shows over it; any other push hides
 * the shown menus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NMenuManager : MonoBehaviour
{
	public const float TabXOffscreenOffset = 800f;

	/// <summary>
	/// Set in Awake, so it is only usable once the manager's object has been activated.
	/// </summary>
	public static NMenuManager Manager;

	public MenuMain MainMenu;
	public MenuPause PauseMenu;
	public MenuMissions MissionsMenu;
	public MenuDailyTask DailyTaskMenu;
	public MenuDeath DeathMenu;
	public MenuCostume CostumeMenu;
	public MenuPromotion PromoMenu;
	public MenuDayPromo m_XmasMenu;
	public MenuMysteryPrize m_MysteryPrizeMenu;
	public MenuConsentForm ConsentForm;
	public MenuResourcePackPromo ResourcePackPromoMenu;
	public MenuCollectables CollectablesMenu;
	public IMenu StoreMenu, OptionsMenu, ComingSoonMenu, DebugMenu, AchievementsMenu, EasterBunnyMenu, OfferWallMenu, PlayMenu;

	public UILabel CoinLabel;
	public UILabel MenuCoinLabel;
	public GameObject MenuParticles;

	/// <summary>
	/// The menu stack; its last entry is the top menu.
	/// </summary>
	List<IMenu> m_Menus = new List<IMenu>();
	bool m_Started;
	/// <summary>
	/// True while a menu's Show runs through ShowMenu; PushMenu reads it to decide whether to hide
	/// the menus beneath.
	/// </summary>
	bool m_InShow;

	public bool MissionsAnimating { get; private set; }

	public IMenu TopMenu
	{
		get { return m_Menus.Count > 0 ? m_Menus[m_Menus.Count - 1] : null; }
	}

	void Awake()
	{
		Manager = this;
	}

	void Update()
	{
		// On the first Update every active menu is deactivated and the main menu pushed, so menus
		// left active by scene setup start hidden.
		if (!m_Started)
		{
			m_Started = true;
			foreach (IMenu menu in FindObjectsOfType<IMenu>())
			{
				menu.gameObject.SetActive(false);
			}
			DisplayMainMenu();
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// During play, Escape opens the pause menu; otherwise it goes to the top menu's back
			// handler.
			if (GameData.GameState == GameState.Playing)
			{
				DisplayPauseMenu();
			}
			else if (TopMenu != null)
			{
				TopMenu.OnBackButtonPressed();
			}
		}
		if (GameConstants.enableDebugButton && TopMenu != null)
		{
			TopMenu.OnDebugUpdate();
		}
	}

	void ShowMenu(IMenu menu)
	{
		// The previous value is restored rather than cleared, so a Show nested inside another Show
		// leaves the flag right for the outer one.
		bool inShow = m_InShow;
		m_InShow = true;
		menu.Show();
		m_InShow = inShow;
	}

	public void PushMenu(IMenu menu)
	{
		// A push from outside any Show hides every shown menu; a push from inside a Show leaves
		// that menu visible beneath, as when the main menu's Show pushes the consent form.
		if (!m_InShow)
		{
			HideMenus();
		}
		m_Menus.Add(menu);
		ShowMenu(menu);
	}

	public void PopMenu()
	{
		// Expects a non-empty stack.
		TopMenu.Hide();
		m_Menus.RemoveAt(m_Menus.Count - 1);
		// The uncovered menu is shown again only if it had been hidden; one kept visible under a
		// popup is not shown a second time.
		if (TopMenu != null && !TopMenu.gameObject.activeSelf)
		{
			ShowMenu(TopMenu);
		}
	}

	void HideMenus()
	{
		foreach (IMenu menu in m_Menus)
		{
			// Only active menus are hidden, so Hide is never called on an already hidden menu.
			if (menu.gameObject.activeSelf)
			{
				menu.Hide();
			}
		}
	}

	void ClearMenus()
	{
		HideMenus();
		m_Menus.Clear();
	}

	public MenuConsentForm GetConsentForm() { return ConsentForm; }
	public MenuCostume GetCostumeMenu() { return CostumeMenu; }
	public MenuPromotion GetPromoMenu() { return PromoMenu; }
	public MenuResourcePackPromo GetResourcePackPromoMenu() { return ResourcePackPromoMenu; }

	public void DisplayMainMenu()
	{
		// The stack is emptied first, so the main menu becomes its only entry.
		ClearMenus();
		GameData.GameState = GameState.MainMenu;
		PushMenu(MainMenu);
	}

	public void DisplayPauseMenu()
	{
		// The state is set before the push, so Pause is already in effect when the pause menu's
		// Show runs.
		GameData.GameState = GameState.Pause;
		PushMenu(PauseMenu);
	}

	public void DisplayPlayMenu() { PushMenu(PlayMenu); }
	public void DisplayDeathMenu() { PushMenu(DeathMenu); }
	public void DisplayStoreMenu() { PushMenu(StoreMenu); }
	public void DisplayOptionsMenu() { PushMenu(OptionsMenu); }
	public void DisplayCostumePanel() { PushMenu(CostumeMenu); }
	public void DisplayMissionsMenu() { PushMenu(MissionsMenu); }
	public void DisplayAchievementsMenu() { PushMenu(AchievementsMenu); }
	public void DisplayDailyTaskMenu() { PushMenu(DailyTaskMenu); }
	public void DisplayComingSoonMenu() { PushMenu(ComingSoonMenu); }
	public void DisplayXmasMenu() { PushMenu(m_XmasMenu); }
	public void DisplayDebugMenu() { PushMenu(DebugMenu); }
	public void DisplayCollectableMenu() { PushMenu(CollectablesMenu); }
	public void DisplayPromotionMenu() { PushMenu(PromoMenu); }
	public void DisplayResourcePackPromoMenu() { PushMenu(ResourcePackPromoMenu); }
	public void DisplayEasterBunny() { PushMenu(EasterBunnyMenu); }
	public void DisplayOfferWall() { PushMenu(OfferWallMenu); }
	public void DisplayConsentForm() { PushMenu(ConsentForm); }

	public void RestartGame()
	{
		// Empties the stack and resets the per-run results and flags; the game then plays with no
		// menu on the stack.
		ClearMenus();
		GameData.ScoreThisRun = 0f;
		GameData.DistanceThisRun = 0;
		GameData.CoinsCollectedOnRun = 0;
		GameData.HasSeenDeathScreenThisRun = false;
		GameData.HasPostedToTwitter = false;
		GameData.HasPostedToFacebook = false;
		DeathMenu.WatchedVideoAd = false;
		GameData.GameState = GameState.Playing;
	}

	public void PlayGame()
	{
		RestartGame();
		// After RestartGame the stack is empty, so the play menu becomes its only entry.
		DisplayPlayMenu();
	}

	public void EndGame()
	{
		// Leaves the menu stack unchanged; only the state and the saved data change.
		GameData.GameState = GameState.MainMenu;
		GameData.HasJustBeenInRun = true;
		PlayerData.SaveAll();
	}

	public void SetPlayResumeCountdown()
	{
		StartCoroutine(ResumeCountdown());
	}

	IEnumerator ResumeCountdown()
	{
		// After three seconds the play menu is pushed only if the stack is empty, and the state
		// becomes Playing either way.
		yield return new WaitForSeconds(3f);
		if (TopMenu == null)
		{
			DisplayPlayMenu();
		}
		GameData.GameState = GameState.Playing;
	}

	public void UpdateCoinDisplay()
	{
		// N0 formats the coin count with thousands separators, as AVUtility.NumberWithCommas does.
		CoinLabel.text = PlayerData.Coins.ToString("N0");
	}

	public void UpdateMenuCoinDisplay()
	{
		MenuCoinLabel.text = PlayerData.Coins.ToString("N0");
	}

	public void FireMenuParticles(Vector3 position)
	{
		MenuParticles.transform.position = position;
		MenuParticles.SetActive(true);
	}

	public IEnumerator AnimateHideMissionTabs()
	{
		// MissionsAnimating stays true for TWEEN_POSITION_TIME; the caller must run this through
		// StartCoroutine for the wait to happen.
		MissionsAnimating = true;
		yield return new WaitForSeconds(IMenu.TWEEN_POSITION_TIME);
		MissionsAnimating = false;
	}
}
