using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GranRunCharacters{
	public enum CharacterNames{
		GranOriginal,
		GranWonder,
		GranZombie,
		GranHippy,
		GranBanana,
		GranDino,
		GranPenguin,
        Superhero,
		GranPanda,
		GranGirl,
		GranNinja,
		GranXmas,
		GranBarbarian,

		CaptainCuddles,
		ArabPrince,
		Snowman,
		Gingerbreadman,
		Cupid,
		EasterBunny,
        Footballer,
        India,
        Alien,
        JudoGirl,
        HotDogGuy,
        GoKarter,
        Skeleton,
        Cricket,
        Slumboy,
        Santa,
        RussiaGirl,
        Heart,
        Mexican,
        Guardian,
        BrazilianGirl,
        RollerSkater,
        CarpetMan,
        Kangoroo,
        Golem
	}

	[System.Serializable]
	public class CharacterData{
        GameObject ObjectData;
        public string characterPrefabName;
        public CharacterNames characterName;
		public UISprite UnlockedSprite;
		
		public string Name;
		
		public string Description;
		
		public int Price;

        public static void SetActiveRecursively(GameObject rootObject, bool active) {
            rootObject.SetActive(active);

            foreach (Transform childTransform in rootObject.transform) {
                SetActiveRecursively(childTransform.gameObject, active);
            }
        }

        public void RemoveModel() {
            if (ObjectData != null) {
                MenuCostume.DestroyCharacterObject(ObjectData);
                ObjectData = null;
            }
        }

        public GameObject GetModel() {
            if (ObjectData == null) {
                ObjectData = MenuCostume.CreateCharacterObject(characterPrefabName);
                ObjectData.transform.parent = NMenuManager.Manager.GetCostumeMenu().CharacterParent;

                SetActiveRecursively(ObjectData, true);

                UnlockedSprite = ObjectData.transform.FindChild("charBoughtSprite").GetComponent<UISprite>();
            }

            return ObjectData;
        }

        public void Deactivate() {
            if (ObjectData != null) {
                if (ObjectData.activeSelf) {
                    NGUITools.SetActive(ObjectData, false);
                }
            }
        }
	}

    #region Properties
	public int GetPriceForPrefab(CharacterNames characterPrefab) {
        return AGCharacterData.GetPriceForType(characterPrefab);
	}

    public bool IsSpecialCostume(CharacterNames characterPrefab)
    {
        return AGCharacterData.GetIsSpecialCostume(characterPrefab);
    }

    void AddIfUnlocked(List<CharacterData> currentCharacters, CharacterData data, AGCharacterData chrData)
    {
        if (chrData.IsUnlocked) currentCharacters.Add(data);
    }

    public bool IsCharacterLocked(CharacterNames characterPrefab) {
        return !(AGCharacterData.GetDataForType(characterPrefab).IsUnlocked);
    }

	public void UpdateSkinForSelectedPrefab(CharacterNames characterPrefab) {
        AGCharacterData.GetDataForType(characterPrefab).SetAsSelected();
	}

    public static void UpdateSkinForSelectedID(int characterID)
    {
		AGCharacterData[] orderedCharacters = AGCharacterData.GetOrderedCharacters();
		foreach(AGCharacterData cData in orderedCharacters)
		{
			if(cData.ID == characterID)
			{
				cData.SetAsSelected();				
				return;
			}
		}
    }

	public void UnlockSkinAndSelect(CharacterNames characterPrefab) {
        AGCharacterData.GetDataForType(characterPrefab).UnlockAndSelect();
	}
    #endregion

    #region ID MAP HACK
    /// <summary>
    /// This is to help with the fact that we store all the costumes in numeral order, but the ones we shipped have the ID's linked
    /// to the prefab names. Usage for this should be phased out, replacing when applicable with AGCharacterData's equivalent
    /// Conveniently it just works as a pass-through function if we pass it a character ID which isn't in the original array
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static int GetCalculatedCharacterFromID(int ID)
    {
        int currentIndex = 0;
        bool idFound = false;
        AGCharacterData[] orderedCharacters = AGCharacterData.GetOrderedCharacters();
        for (int i = 0; i < orderedCharacters.Length; i++)
        {
            AGCharacterData aCharacter = orderedCharacters[i];
            if (aCharacter.ID == ID)
            {
                idFound = true;
                break;
            }
            else
            {
                currentIndex++;
            }
        }

        //if we found it, we found the calculated index, otherwise this'll return ID since the aCharacter ID won't be found
        if (idFound) ID = currentIndex;

        return ID;
    }
    #endregion
}
