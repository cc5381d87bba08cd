/*
 * Gives rewards to the player and saves them.
 */
public static class AGRewards
{
	public static void AwardGems(int amount)
	{
		PlayerData.Gems += amount;
		PlayerData.SaveAll();
	}
}
