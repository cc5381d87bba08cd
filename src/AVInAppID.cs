/*
 * A product on sale in the store: its id and price text.
 */
public class AVInAppID
{
	public string ID;
	public string Price;

	public AVInAppID(string id, string price)
	{
		ID = id;
		Price = price;
	}
}
