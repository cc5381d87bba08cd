/*
 * Checks the character roster order, how unlocked and selected skins are saved, the lookups and
 * prices, and the models on the costume screen. The constructor runs Player.Reset before each
 * test, so every test starts with no game objects, empty prefs and a zeroed clock, because the
 * engine state is static and all tests share it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using C = GranRunCharacters.CharacterNames;

public class CharacterTests
{
	public CharacterTests()
	{
		Player.Reset();
	}

	static string[] Roster()
	{
		return AGCharacterData.GetOrderedCharacters().Select(c => c.Name).ToArray();
	}

	[Fact]
	public void RosterKeepsOrderAndShowsLockedExtrasOnlyForTheMonthlyTheme()
	{
		// With nothing extra unlocked there are 21 names: twenty fixed ones, then the current
		// theme's collectable character last.
		string[] locked = Roster();
		Assert.Equal(new[] { "Angry Gran", "Wonder Gran", "Thriller Gran", "Hippy Gran", "Banana Gran", "Dino Gran",
			"Penguin Gran", "Super Gran", "The Panda", "Angry Grand-Daughter", "Ninja Gran", "The Barbarian",
			"Captain Cuddles", "Arab Prince", "Gingerbread Man", "Rozz", "Julia", "Hotdog Hero", "Micky", "Sachin",
			AGTheme.CurrentTheme.CollectableCharacter.Name }, locked);
		// Rozz stands at index 15 of that list and the call returns 15; an ID with no character,
		// such as 99, comes back unchanged.
		Assert.Equal(15, GranRunCharacters.GetCalculatedCharacterFromID(AGCharacterData.Rozz_Alien.ID));
		Assert.Equal(99, GranRunCharacters.GetCalculatedCharacterFromID(99));

		AGCharacterData.Snowman.Unlock();
		AGCharacterData.Santa.Unlock();
		// Unlocking Snowman puts Mr Snowman at index 14, which moves Rozz to 16 and Sachin to 20,
		// and the list then ends with Santa and Maria.
		string[] more = Roster();
		Assert.Equal("Mr Snowman", more[14]);
		Assert.Equal(new[] { "Sachin", "Santa", "Maria" }, more.Skip(20).ToArray());
		Assert.Equal(16, GranRunCharacters.GetCalculatedCharacterFromID(AGCharacterData.Rozz_Alien.ID));
	}

	[Fact]
	public void UnlockAndSelectSavePlainOrScrambled()
	{
		var characters = new GranRunCharacters();
		Assert.True(characters.IsCharacterLocked(C.GranBanana));
		characters.UpdateSkinForSelectedPrefab(C.GranBanana);
		Assert.Equal(0, PlayerData.SkinSelected);

		characters.UnlockSkinAndSelect(C.GranBanana);
		// Banana's unlock is saved as a plain int key, while Alien's key and value are both Base64
		// encoded, so no plain key exists for it.
		Assert.Equal(1, PlayerPrefs.GetInt("SkinEUnlocked"));
		Assert.True(AGCharacterData.Banana.IsEquipped);

		characters.UnlockSkinAndSelect(C.Alien);
		Assert.False(PlayerPrefs.HasKey("SkinAlienUnlocked"));
		Assert.Equal(AVPrefs.Base64Encode("1"), PlayerPrefs.GetString(AVPrefs.Base64Encode("SkinAlienUnlocked")));
		Assert.False(characters.IsCharacterLocked(C.Alien));
		Assert.Equal(21, PlayerData.SkinSelected);

		GranRunCharacters.UpdateSkinForSelectedID(AGCharacterData.Banana.ID);
		Assert.Equal(4, PlayerData.SkinSelected);
		GranRunCharacters.UpdateSkinForSelectedID(AGCharacterData.Cricket.ID);
		Assert.Equal(4, PlayerData.SkinSelected);
		Assert.True(AGCharacterData.Gran.IsUnlocked);
	}

	[Fact]
	public void LookUpsPricesAndFlags()
	{
		var characters = new GranRunCharacters();
		Assert.Same(AGCharacterData.Rozz_Alien, AGCharacterData.GetDataForType(C.Alien));
		Assert.Same(AGCharacterData.Julia_JudoGirl, AGCharacterData.GetDataForID(22));
		Assert.Same(AGCharacterData.Golem, AGCharacterData.GetDataForName("Golem"));
		Assert.Null(AGCharacterData.GetDataForID(99));
		Assert.Null(AGCharacterData.GetDataForName("Nobody"));
		// An unknown enum value makes the type lookup throw a plain Exception, the exact type
		// Assert.Throws demands, while the ID and name lookups above give null.
		Assert.Throws<Exception>(() => AGCharacterData.GetDataForType((C)99));

		Assert.Equal(900000, characters.GetPriceForPrefab(C.ArabPrince));
		Assert.Equal(-1, characters.GetPriceForPrefab((C)99));
		Assert.True(characters.IsSpecialCostume(C.Alien));
		Assert.False(characters.IsSpecialCostume(C.GranBanana));
		Assert.False(characters.IsSpecialCostume((C)99));
	}

	[Fact]
	public void CostumeScreenModels()
	{
		Scene.Load();
		// One frame after loading lets the scene's scripts run Start before the costume menu is
		// read.
		Player.Frame(1f / 30f);
		Transform parent = NMenuManager.Manager.GetCostumeMenu().CharacterParent;
		foreach (AGCharacterData data in new[] { AGCharacterData.Rozz_Alien, AGCharacterData.Golem })
		{
			GameObject go = data.GetGameObject();
			Assert.Same(parent, go.transform.parent);
			Assert.True(go.activeSelf);
			Assert.NotNull(data.UnlockedSprite);
			Assert.Same(go, data.GetGameObject());
			data.HideGameObject();
			Assert.False(go.activeSelf);
			data.DestroyGameObject();
			// The destroyed model compares equal to null through Object's == operator, though the
			// test still holds the reference.
			Assert.True(go == null);
		}

		var model = new GranRunCharacters.CharacterData { characterPrefabName = "Alien" };
		GameObject m = model.GetModel();
		Assert.Same(parent, m.transform.parent);
		Assert.NotNull(model.UnlockedSprite);
		model.Deactivate();
		Assert.False(m.activeSelf);
		model.RemoveModel();
		Assert.True(m == null);
	}
}
