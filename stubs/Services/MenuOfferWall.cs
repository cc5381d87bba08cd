// Stand-in for the offer-wall service: it has no rewards to collect.
public class MenuOfferWall
{
	public static void CheckForUncollectedRewards()
	{
	}
}
