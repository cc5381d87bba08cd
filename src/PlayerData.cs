/*
 * The player's saved progress: one PlayerPrefs key per property, named after it.
 */
using UnityEngine;

/// <summary>
/// Every property reads or writes one PlayerPrefs int through Get and Set, so a key never written
/// reads as 0: on a fresh install every count is 0 and every flag false.
/// </summary>
public static class PlayerData
{
	/// <summary>
	/// Each price table has five entries in rising order, e.g. SprintPrices[0] is 750 and
	/// SprintPrices[4] is 12000.
	/// </summary>
	public static int[] TimeSlowPrices = { 500, 1000, 2500, 5000, 10000 };
	public static int[] SprintPrices = { 750, 1500, 3000, 6000, 12000 };
	public static int[] InvincibilityPrices = { 1000, 2000, 4000, 8000, 16000 };
	public static int[] CoinMultiplierPrices = { 1500, 3000, 6000, 12000, 24000 };
	public static int[] MagnetPrices = { 600, 1200, 2500, 5000, 10000 };
	public static int[] TripleValuePrices = { 2000, 4000, 8000, 16000, 32000 };

	/// <summary>
	/// The default of 0 covers any key not yet written; PlayerPrefs keeps writes in memory until
	/// PlayerPrefs.Save, which SaveAll calls, or a normal quit.
	/// </summary>
	static int Get(string key) { return PlayerPrefs.GetInt(key, 0); }
	static void Set(string key, int value) { PlayerPrefs.SetInt(key, value); }

	public static int AskedToRate { get { return Get("AskedToRate"); } set { Set("AskedToRate", value); } }
	public static int SkinSelected { get { return Get("SkinSelected"); } set { Set("SkinSelected", value); } }
	public static int Coins { get { return Get("Coins"); } set { Set("Coins", value); } }
	public static int Gems { get { return Get("Gems"); } set { Set("Gems", value); } }
	public static int TwitterLiked { get { return Get("TwitterLiked"); } set { Set("TwitterLiked", value); } }
	/// <summary>
	/// AVFacebookManager.HasRecievedFacebookReward counts only a stored 1 as the reward given, so
	/// any other non-zero value reads as not given.
	/// </summary>
	public static int FacebookLiked { get { return Get("FacebookLiked"); } set { Set("FacebookLiked", value); } }
	public static int NumTimesPlayed { get { return Get("NumTimesPlayed"); } set { Set("NumTimesPlayed", value); } }

	/// <summary>
	/// Stored as 1 or 0; reading compares with 1, so any other stored number, such as 2, reads as
	/// false.
	/// </summary>
	public static bool ShowingNewMissionTag { get { return Get("ShowingNewMissionTag") == 1; } set { Set("ShowingNewMissionTag", value ? 1 : 0); } }
	public static bool ShowingNewDailyMissionTag { get { return Get("ShowingNewDailyMissionTag") == 1; } set { Set("ShowingNewDailyMissionTag", value ? 1 : 0); } }

	/// <summary>
	/// The unlock flags have no setter here; each reads false until some code writes 1 under the
	/// same key.
	/// </summary>
	public static bool PetSiameseCatUnlocked { get { return Get("PetSiameseCatUnlocked") == 1; } }
	public static bool PetChihuahuaDogUnlocked { get { return Get("PetChihuahuaDogUnlocked") == 1; } }
	public static bool PetClaudeTheCrabUnlocked { get { return Get("PetClaudeTheCrabUnlocked") == 1; } }
	public static bool PetToySoldierUnlocked { get { return Get("PetToySoldierUnlocked") == 1; } }
	public static bool PetAngryGrandadUnlocked { get { return Get("PetAngryGrandadUnlocked") == 1; } }

	public static int PetSiameseCatDistance { get { return Get("PetSiameseCatDistance"); } set { Set("PetSiameseCatDistance", value); } }
	public static int PetChihuahuaDogDistance { get { return Get("PetChihuahuaDogDistance"); } set { Set("PetChihuahuaDogDistance", value); } }
	public static int PetClaudeTheCrabDistance { get { return Get("PetClaudeTheCrabDistance"); } set { Set("PetClaudeTheCrabDistance", value); } }
	public static int PetToySoldierDistance { get { return Get("PetToySoldierDistance"); } set { Set("PetToySoldierDistance", value); } }
	public static int PetAngryGrandadDistance { get { return Get("PetAngryGrandadDistance"); } set { Set("PetAngryGrandadDistance", value); } }

	/// <summary>
	/// Goes through AVPrefs rather than PlayerPrefs, with 0 as the default, and casts the result to
	/// int.
	/// </summary>
	public static int GetIntSecure(string key) { return (int)AVPrefs.GetInt(key, 0); }
	public static void SetIntSecure(string key, int value) { AVPrefs.SetInt(key, value); }

	/// <summary>
	/// None of the setters save on their own; this flushes all pending PlayerPrefs writes to
	/// storage at once.
	/// </summary>
	public static void SaveAll() { PlayerPrefs.Save(); }
}
