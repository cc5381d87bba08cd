/*
 * The resource pack offer; remembers being shown, and the pack bought under "somegreatkey".
 */
using UnityEngine;

public class MenuResourcePackPromo : IMenu
{
	public override void Show()
	{
		base.Show();
		PlayerPrefs.SetInt("ResourcePackPromoShown", 1);
		PlayerPrefs.Save();
	}

	public bool HasShown()
	{
		return PlayerPrefs.GetInt("ResourcePackPromoShown", 0) == 1;
	}

	public bool HasCompleted()
	{
		return PlayerPrefs.GetInt("somegreatkey", 0) != 0;
	}
}
