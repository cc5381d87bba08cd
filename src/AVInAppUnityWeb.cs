/// <summary>
/// Web build of the in-app purchase interface: purchase, restore, price requests and the failure
/// and data callbacks all have empty bodies.
/// </summary>
public class AVInAppUnityWeb : AVInAppUnity
{
	public AVInAppUnityWeb ()
	{
	}

	public override void RequestPurchase (AVInAppID id)
	{
	}

	public override void RestorePurchases ()
	{
	}
	
	public override void PurchaseFailed (string message)
	{
	}

	public override void OnPurchaseDataReceived (string data)
	{
	}

	public override void RequestPurchasePrices ()
	{
	}
}
