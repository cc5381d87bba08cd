/*
 * Build-wide switches, all off.
 */
public static class GameConstants
{
	/// <summary>
	/// Static fields rather than constants, so they can be switched while the game runs;
	/// NMenuManager.Update reads enableDebugButton.
	/// </summary>
	public static bool screenshotMode = false;
	public static bool enableDebugButton = false;
	public static bool ShouldSkipTutorialInEditor = false;
	public static bool hasCompletedMeters = false;
}
