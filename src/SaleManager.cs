/*
 * Sale days are the days whose event is the in-app purchase sale.
 */
public static class SaleManager
{
	public static bool IsSaleDay()
	{
		return AGDailyEvents.TodaysEvent == AGEventType.IAPSale;
	}
}
