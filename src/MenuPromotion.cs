/*
 * The character promotion screen and the house advert it carries.
 */
public class MenuPromotion : IMenu
{
	public int costumeID;
	public bool isSpecialEnabled;
	public MenuHouseAd houseAdMenu;
}
