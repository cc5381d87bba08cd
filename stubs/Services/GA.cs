// Stand-in for the GameAnalytics service: logs each event.
using UnityEngine;

public static class GA
{
	public static void Event(string category, string action, string label)
	{
		Debug.Log("GA: " + category + " " + action + " " + label);
	}
}
