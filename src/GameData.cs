/*
 * The current run's state and flags, plus the upgrade levels saved in PlayerPrefs.
 */
using UnityEngine;

public static class GameData
{
	/// <summary>
	/// Starts as MainMenu; NMenuManager and GamePlayer.KillPlayer change it as menus and runs
	/// change.
	/// </summary>
	public static GameState GameState { get; set; } = GameState.MainMenu;
	public static float PlayerRunSpeed { get; set; } = 1f;
	/// <summary>
	/// The three run results are zeroed by NMenuManager.RestartGame and read by
	/// GamePlayer.KillPlayer.
	/// </summary>
	public static float ScoreThisRun { get; set; }
	public static int DistanceThisRun { get; set; }
	public static int CoinsCollectedOnRun { get; set; }
	/// <summary>
	/// Set to the banked coin total when a run ends.
	/// </summary>
	public static int CoinsToSpend { get; set; }
	public static bool IsPaused { get; set; }
	public static bool IsCutscenePlaying { get; set; }
	public static bool IsInTutorial { get; set; }
	public static bool HasLaunched { get; set; }
	/// <summary>
	/// Set by EndGame; the per-run posting and death-screen flags below are cleared by RestartGame.
	/// </summary>
	public static bool HasJustBeenInRun { get; set; }
	public static bool HasPostedToTwitter { get; set; }
	public static bool HasPostedToFacebook { get; set; }
	public static bool HasSeenDeathScreenThisRun { get; set; }

	public static string VersionNumber { get { return CurrentBundleVersion.version; } }

	/// <summary>
	/// Each upgrade level is read from PlayerPrefs on every access, defaulting to 0.
	/// </summary>
	public static int TimeSlowlevel { get { return PlayerPrefs.GetInt("TimeSlowlevel", 0); } }
	public static int SprintLevel { get { return PlayerPrefs.GetInt("SprintLevel", 0); } }
	public static int InvincibilityLevel { get { return PlayerPrefs.GetInt("InvincibilityLevel", 0); } }
	public static int CoinMultiplierLevel { get { return PlayerPrefs.GetInt("CoinMultiplierLevel", 0); } }
	public static int MagnetLevel { get { return PlayerPrefs.GetInt("MagnetLevel", 0); } }
	public static int TripleValueLevel { get { return PlayerPrefs.GetInt("TripleValueLevel", 0); } }
}
