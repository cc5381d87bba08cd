// Stand-in for the AdMob video-ad slot.
namespace TorriRo
{
	public class AdmobVideoSlot : VideoInterstitialSlot
	{
	}
}
