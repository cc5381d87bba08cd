/*
 * The costume screen: makes and removes the character models shown on it.
 */
using UnityEngine;

public class MenuCostume : IMenu
{
	public Transform CharacterParent;
	public GranRunCharacters Characters;
	public int CurrentSelectedSkin;

	public static MenuCostume GetInstance()
	{
		// Returns the costume menu held by NMenuManager.
		return NMenuManager.Manager.GetCostumeMenu();
	}

	public static GameObject CreateCharacterObject(string prefabName)
	{
		// Loads the prefab from Resources under "Costumes/" and returns a new copy of it.
		return (GameObject)Instantiate(Resources.Load("Costumes/" + prefabName));
	}

	public static void DestroyCharacterObject(GameObject characterObject)
	{
		Destroy(characterObject);
	}

	public void DetectCurrentSkinForCharacterSelect()
	{
		// Turns the saved skin id into a character index through GranRunCharacters.
		CurrentSelectedSkin = GranRunCharacters.GetCalculatedCharacterFromID(PlayerData.SkinSelected);
	}
}
