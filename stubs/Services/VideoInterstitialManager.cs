// Stand-in for the video-ad service: makes reward-video slots (a video is always at hand here).
namespace TorriRo
{
	public class VideoInterstitialManager
	{
		public enum AdpaterType { ADMOB, UNITY_ADS }

		public static AdpaterType Adapter = AdpaterType.ADMOB;
		static VideoInterstitialManager instance;

		public static VideoInterstitialManager Instance
		{
			get { return instance ?? (instance = new VideoInterstitialManager()); }
		}

		public T CreateVideoSlot<T>(string slotName, string[] keys, bool flag) where T : VideoInterstitialSlot, new()
		{
			return new T();
		}
	}
}
