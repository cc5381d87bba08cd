/*
 * iOS purchase and promotion handler, where the purchase, restore and query methods are empty or
 * return false. The working path is promotion: OnPromotionSucceeded receives a "package!query"
 * string. If the package matches the promo menu's advertised app, the value of each key=value
 * entry is taken as a character ID and passed to UnlockChar. UnlockChar updates the costume menu
 * and shows a message.
 */
using System;
using UnityEngine;

public class AVInAppUnityIOS : AVInAppUnity
{
	public AVInAppUnityIOS ()
	{
	}

	public void Awake()
	{
		gameObject.name = "AVInAppUnity";
	}

	public override void RequestPurchase (AVInAppID id)
	{
	}

	public override void RestorePurchases ()
	{
	}
	
	public void PurchaseRestoreNotification(string message)
	{
	}
	
	public void PurchaseNotification(string message)
	{
	}
	
	private void PurchaseNotificationFunction(string message)
    {
    }
	
	public override void PurchaseFailed (string message)
	{
	}
	
	public void OpenGameURL(string gameURL)
	{
	}
	
	public static bool IsIpad()
	{
		return false;
	}
	
	public static void UnlockChar(string characterID)
	{
		MenuCostume costumeMenu = NMenuManager.Manager.GetCostumeMenu();
		
		AGCharacterData characterData = AGCharacterData.GetDataForName(characterID);
		// A character that is already unlocked is left alone, so a repeated promotion shows no
		// message.
		if (!characterData.IsUnlocked)
		{
			characterData.UnlockAndSelect();
			costumeMenu.DetectCurrentSkinForCharacterSelect();
			AVMsgBox.Show("Unlocked Character", "You've Unlocked " + characterData.Name);
		}
	}
	
	public void OnPromotionSucceeded(string urlString)
	{
		// Example: "pkg!c=gran&d=nurse" gives the package "pkg" and the query "c=gran&d=nurse",
		// which unlocks gran and then nurse.
		string appPackage = urlString.Split('!')[0];
		string query = urlString.Split('!')[1];
	
		if (appPackage.Equals(NMenuManager.Manager.GetPromoMenu().houseAdMenu.appPromoPackage))
		{
			string[] entries = query.Split('&');
			for (int i = 0; i < entries.Length; i++)
			{
				string[] pair = entries[i].Split('=');
				// Entries with no '=' are skipped; only the value is used and the key is ignored.
				if (pair.Length < 2)
				{
					continue;
				}
				string characterID = pair[1];
				UnlockChar(characterID);
			}
		}
	}
	
	public static bool CheckIfAppInstalled(string appBundleID)
	{
		return false;
	}
	
	public static void OpenGame (string gameURL)
	{
	}

	public override void OnPurchaseDataReceived (string data)
	{
	}

	public static bool HasInternet ()
	{
		return false;
	}

	public override void RequestPurchasePrices ()
	{
	}
}
