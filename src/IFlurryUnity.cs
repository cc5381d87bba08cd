/*
 * Base of the platform analytics implementations.
 */
public abstract class IFlurryUnity
{
	public abstract void TrackEvent(string eventName);
	/// <summary>
	/// Values and names come in pairs, each value before its name.
	/// </summary>
	public abstract void TrackEvent(string eventName, string ValueA, string NameA);
	public abstract void TrackEvent(string eventName, string ValueA, string NameA, string ValueB, string NameB);
	/// <summary>
	/// A timed event is started and ended under the same event name.
	/// </summary>
	public abstract void TrackTimedEvent(string eventName);
	public abstract void TrackEndTimedEvent(string eventName);
}
