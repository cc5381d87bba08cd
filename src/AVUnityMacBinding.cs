/// <summary>
/// Static alert and purchase calls for Mac builds; each method body is empty, so every call returns
/// at once with no effect.
/// </summary>
public class AVUnityMacBinding 
{
	public static void ShowAlert(string title, string message)
	{
	}

	/*** In App Purchases **/
	public static void RequestInAppPurchase(string purchaseID)
	{
	}
	
	public static void RequestRestorePurchases()
	{
	}

	public static void RequestTestPurchase(string id)
    {
	}
	
	public static void FlushPurchases()
	{
	}
}
