// Stand-in for the Unity Ads video-ad slot.
namespace TorriRo
{
	public class UnityAdsVideoSlot : VideoInterstitialSlot
	{
	}
}
