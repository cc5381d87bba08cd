/*
 * The monthly collectable character screen.
 */
public class MenuCollectables : IMenu
{
	public static bool isCollectablesActive = true;

	public static bool HasUnlocked()
	{
		return AGTheme.CurrentTheme.CollectableCharacter.IsUnlocked;
	}
}
