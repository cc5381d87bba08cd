// Stand-in for the native Android bridge (a device): the store page, the network state and a Twitter sign-in flag.
using UnityEngine;

public static class AVAndroidInterface
{
	public static void RateGame(string appName, string packageName)
	{
		Application.OpenURL("market://details?id=" + packageName);
	}

	public static bool isOnline()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public static class Twitter
	{
		static bool loggedIn;

		public static void Login()
		{
			loggedIn = true;
		}

		public static bool IsLoggedIn()
		{
			return loggedIn;
		}
	}
}
