/// <summary>
/// Mac implementation of IFlurryUnity: plain, one-pair, two-pair and timed event tracking calls are
/// all accepted and ignored, because every override is empty.
/// </summary>
public class FlurryUnityMac : IFlurryUnity
{
	public override void TrackEvent (string eventName)
	{
	}
	
	public override void TrackEvent (string eventName, string ValueA, string NameA)
	{
	}
	
	public override void TrackEvent (string eventName, string ValueA, string NameA, string ValueB, string NameB)
	{
	}
	
	public override void TrackTimedEvent (string eventName)
	{
	}
	
	public override void TrackEndTimedEvent (string eventName)
	{
	}

}
