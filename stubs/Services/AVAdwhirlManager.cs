// Stand-in for the banner-ad service: logs where a banner would show.
using UnityEngine;

public class AVAdwhirlManager
{
	public enum BannerAdSlot { MainMenu }

	public static readonly AVAdwhirlManager Instance = new AVAdwhirlManager();

	public void ShowAdvertAtBase(BannerAdSlot slot)
	{
		Debug.Log("Banner ad: " + slot);
	}

	public void HideAdvert()
	{
		Debug.Log("Banner ad hidden");
	}
}
