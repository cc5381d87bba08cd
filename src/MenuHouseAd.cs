/*
 * The house advert: the app package whose promotion addresses unlock characters.
 */
[System.Serializable]
public class MenuHouseAd
{
	public string appPromoPackage;
}
