// Test helper: resets the engine and the run's static state, loads the scene, taps buttons.
using System;
using System.Reflection;
using UnityEngine;

static class GameScene
{
	// A fresh install: no saved progress, no run.
	public static void Reset()
	{
		Player.Reset();
		GameData.GameState = GameState.MainMenu;
		GameData.ScoreThisRun = 0f;
		GameData.DistanceThisRun = 0;
		GameData.CoinsCollectedOnRun = 0;
		GameData.CoinsToSpend = 0;
		GameData.IsInTutorial = false;
		GameData.HasLaunched = false;
		GameData.HasJustBeenInRun = false;
		GameData.HasPostedToTwitter = false;
		GameData.HasPostedToFacebook = false;
		GameData.HasSeenDeathScreenThisRun = false;
		typeof(AVFacebookManager).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
	}

	// A later launch: tutorial done, consent answered, this month's collectable and today's event seen.
	public static void Later()
	{
		PlayerPrefs.SetInt("FinishedTutorial", 1);
		PlayerPrefs.SetInt("hasPickedConsent", 1);
		PlayerPrefs.SetString("DailyEventShown", DateTime.Today.ToString("yyyyMMdd"));
		AGTheme.CurrentTheme.CollectableCharacter.Unlock();
	}

	public static void Load()
	{
		Scene.Load();
		Player.Run(1f);
	}

	public static NMenuManager Menus { get { return NMenuManager.Manager; } }

	public static string Top { get { return Menus.TopMenu.name; } }

	// NGUI's tap on a button, active or not.
	public static void Tap(Component button)
	{
		button.SendMessage("OnClick");
	}

	public static bool Shown(Component c)
	{
		return c.gameObject.activeSelf;
	}
}
