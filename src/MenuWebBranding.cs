/*
 * Opens the games portal.
 */
using UnityEngine;

public static class MenuWebBranding
{
	public static void OpenBox10Link()
	{
		Application.OpenURL("https://portal.example/");
	}
}
