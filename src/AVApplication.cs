/*
 * What the platform the game runs on offers.
 */
using UnityEngine;

public static class AVApplication
{
	public static bool HasTouchscreen() { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }

	public static bool CanQuitToDesktop() { return Application.platform != RuntimePlatform.IPhonePlayer; }
}
