// Stand-in for a video-ad service slot: ready at once; showing it means the viewer watched it.
using System;

namespace TorriRo
{
	public abstract class VideoInterstitialSlot
	{
		public event Action OnGivenReward;
		public event Action OnLoaded;
		public event Action OnFailedToLoad;

		public bool IsReady
		{
			get { return true; }
		}

		public void Show()
		{
			if (OnGivenReward != null)
				OnGivenReward();
		}

		public void CancelAutoShow()
		{
		}
	}
}
