/*
 * Base of the platform purchase handlers, and the products on sale. Nothing here completes a
 * purchase.
 */
using UnityEngine;

public abstract class AVInAppUnity : MonoBehaviour
{
	/// <summary>
	/// Each product pairs the store id passed to RequestPurchase with the price text shown before
	/// prices are requested; every entry here starts at "$0.99".
	/// </summary>
	public static AVInAppID DiamondPurchase = new AVInAppID("diamond_purchase", "$0.99");
	public static AVInAppID BrazilianGirlPurchase = new AVInAppID("brazilian_girl", "$0.99");
	public static AVInAppID CarpetManPurchase = new AVInAppID("carpet_man", "$0.99");
	public static AVInAppID Cupid7DaysPurchase = new AVInAppID("cupid_7_days", "$0.99");
	public static AVInAppID Easter7DaysPurchase = new AVInAppID("easter_7_days", "$0.99");
	public static AVInAppID Football7DaysPurchase = new AVInAppID("football_7_days", "$0.99");
	public static AVInAppID GolemPurchase = new AVInAppID("golem", "$0.99");
	public static AVInAppID GuardPurchase = new AVInAppID("guard", "$0.99");
	public static AVInAppID HeartPurchase = new AVInAppID("heart", "$0.99");
	public static AVInAppID India7DaysPurchase = new AVInAppID("india_7_days", "$0.99");
	public static AVInAppID KangarooPurchase = new AVInAppID("kangaroo", "$0.99");
	public static AVInAppID MexicanPurchase = new AVInAppID("mexican", "$0.99");
	public static AVInAppID RajSlumboyPurchase = new AVInAppID("raj_slumboy", "$0.99");
	public static AVInAppID RollerBladerPurchase = new AVInAppID("roller_blader", "$0.99");
	public static AVInAppID RussianGirlPurchase = new AVInAppID("russian_girl", "$0.99");
	public static AVInAppID SantaPurchase = new AVInAppID("santa", "$0.99");
	public static AVInAppID SkeletonPurchase = new AVInAppID("skeleton", "$0.99");
	public static AVInAppID Xmas12DaysPurchase = new AVInAppID("xmas_12_days", "$0.99");

	static AVInAppUnity m_Instance;
	public static AVInAppUnity Instance
	{
		get
		{
			// The handler is created on first access and kept from then on, so it matches the
			// platform in effect at that first call; on iPhone it is AVInAppUnityIOS, on every
			// other platform AVInAppUnityWeb.
			if (m_Instance == null)
			{
				// The handler lives on a new GameObject of its own, which is never put in the
				// scene's hierarchy under another object.
				GameObject go = new GameObject("AVInAppUnity");
				if (Application.platform == RuntimePlatform.IPhonePlayer)
					m_Instance = go.AddComponent<AVInAppUnityIOS>();
				else
					m_Instance = go.AddComponent<AVInAppUnityWeb>();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Each platform handler implements these: requesting and restoring purchases, taking a failure
	/// message or received purchase data, and asking for current prices.
	/// </summary>
	public abstract void RequestPurchase(AVInAppID id);
	public abstract void RestorePurchases();
	public abstract void PurchaseFailed(string message);
	public abstract void OnPurchaseDataReceived(string data);
	public abstract void RequestPurchasePrices();
}
