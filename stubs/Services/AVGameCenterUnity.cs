// Stand-in for the Game Center service: logs what it is handed.
using UnityEngine;

public static class AVGameCenterUnity
{
	public static void ShowLeaderboards()
	{
		Debug.Log("Game Center: leaderboards");
	}

	public static void ReportAchievementCount(int completed)
	{
		Debug.Log("Game Center: " + completed + " achievements");
	}
}
