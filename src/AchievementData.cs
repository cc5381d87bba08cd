/*
 * The number of completed achievements, saved in PlayerPrefs, and its report to Game Center.
 */
using UnityEngine;

public static class AchievementData
{
	public static int CompletedAchievements() { return PlayerPrefs.GetInt("CompletedAchievements", 0); }

	public static void SendAchievementsToGameCenter() { AVGameCenterUnity.ReportAchievementCount(CompletedAchievements()); }
}
