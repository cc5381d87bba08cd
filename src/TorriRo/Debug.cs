/*
 * Trace output through the engine's log.
 */
namespace TorriRo
{
	public static class Debug
	{
		public static void Trace(object tag, string message) { UnityEngine.Debug.Log("[" + tag + "] " + message); }

		public static void Trace(string message) { UnityEngine.Debug.Log(message); }
	}
}
