// Stand-in for the Unity engine: the immediate-mode GUI; it draws nothing and records texts for the host.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		public static void Label(Rect position, string text) => Player.GuiTexts.Add(text);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

		public static bool Button(Rect position, string text)
		{
			Player.GuiTexts.Add(text);
			// Ignores position; true only when a queued click for this text is removed, unlike
			// Unity, which tests real input.
			return Player.s_Clicks.Remove(text);
		}

		public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
		public static void DrawTexture(Rect position, Texture image) { }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
		public static void EndScrollView() { }
	}

	public class GUIStyle
	{
		public static GUIStyle none { get; } = new GUIStyle();
		public GUIStyleState normal { get; } = new GUIStyleState();
		public int fontSize { get; set; }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}
}
