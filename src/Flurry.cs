/*
 * Analytics facade: hands each event to the platform's IFlurryUnity.
 */
public static class Flurry
{
	private static IFlurryUnity m_Instance;

	static IFlurryUnity Instance
	{
		get
		{
			// The Mac implementation is used on every platform and created on first use.
			if (m_Instance == null)
				m_Instance = new FlurryUnityMac();
			return m_Instance;
		}
	}

	/// <summary>
	/// Each overload passes its arguments unchanged, in the same order, to the matching
	/// IFlurryUnity method.
	/// </summary>
	public static void TrackEvent(string eventName) { Instance.TrackEvent(eventName); }

	public static void TrackEvent(string eventName, string valueA, string nameA) { Instance.TrackEvent(eventName, valueA, nameA); }

	public static void TrackEvent(string eventName, string valueA, string nameA, string valueB, string nameB) { Instance.TrackEvent(eventName, valueA, nameA, valueB, nameB); }
}
