/*
 * The advertising consent form; the back button answers it.
 */
using UnityEngine;

public class MenuConsentForm : IMenu
{
	public bool hasPickedConsent
	{
		get { return PlayerPrefs.GetInt("hasPickedConsent", 0) == 1; }
	}

	public bool isInEEAOrUnknown
	{
		get { return true; }
	}

	public override void OnBackButtonPressed()
	{
		PlayerPrefs.SetInt("hasPickedConsent", 1);
		PlayerPrefs.Save();
		base.OnBackButtonPressed();
	}
}
