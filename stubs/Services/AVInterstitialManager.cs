// Stand-in for the interstitial-ad service: an advert shows and is closed at once.
using System;

public class AVInterstitialManager
{
	public static readonly AVInterstitialManager Instance = new AVInterstitialManager();
	public event Action InterstitialPresentedAction;
	public event Action InterstitialDismissedAction;

	public void ShowInterstitial(bool flag)
	{
		if (InterstitialPresentedAction != null)
			InterstitialPresentedAction();
		if (InterstitialDismissedAction != null)
			InterstitialDismissedAction();
	}

	public void CancelAutoShowInterstitial(bool flag)
	{
	}
}
