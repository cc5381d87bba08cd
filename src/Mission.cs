/*
 * The index of the current mission, saved in PlayerPrefs.
 */
using UnityEngine;

public static class Mission
{
	public static int CurrentMissionIndex { get { return PlayerPrefs.GetInt("CurrentMissionIndex", 0); } }
}
