/*
 * Checks pet selection, pet levels and stats, and how run distance is credited to the chosen pet.
 * Choose, Keys and Pet.PetList share one index order. The constructor clears any chosen pet, loads
 * the scene and runs one frame, so the mesh manager exists.
 */
using System;
using UnityEngine;
using Xunit;

public class PetTests
{
	/// <summary>
	/// Parallel to Keys and Pet.PetList: index i in each refers to the same pet.
	/// </summary>
	static readonly Action[] Choose = { Pet.SetPetAsSiameseCat, Pet.SetPetAsChihuahuaDog, Pet.SetPetAsClaudeTheCrab, Pet.SetPetAsToySoldier, Pet.SetPetAsAngryGrandad };
	static readonly string[] Keys = { "SiameseCat", "ChihuahuaDog", "ClaudeTheCrab", "ToySoldier", "AngryGrandad" };

	public PetTests()
	{
		Player.Reset();
		Pet.CurrentPet = null;
		GameData.GameState = GameState.MainMenu;
		Scene.Load();
		Player.Frame(1f / 30f);
	}

	[Fact]
	public void ChoosingNeedsTheUnlockElseShowsAMessage()
	{
		PetMeshManager meshes = UnityEngine.Object.FindObjectOfType<PetMeshManager>();
		GameObject[] mesh = { meshes.SiameseCatMesh, meshes.ChihuahuaDogMesh, meshes.ClaudeTheCrabMesh, meshes.ToySoldierMesh, meshes.AngryGrandadMesh };
		for (int i = 0; i < 5; i++)
		{
			// A locked pet is not chosen, and its message appears on the next frame. After OK
			// closes the message, setting the unlock key lets the same call choose the pet with
			// its mesh from the manager.
			Choose[i]();
			Assert.Null(Pet.CurrentPet);
			Player.Frame(1f / 30f);
			Assert.Contains("You haven't yet unlocked the " + Pet.PetList[i].Name + " Pet", Player.GuiTexts);
			Player.Click("OK");
			Player.Frame(1f / 30f);
			Assert.False(AVMsgBox.IsShowingDialog());

			PlayerPrefs.SetInt("Pet" + Keys[i] + "Unlocked", 1);
			Choose[i]();
			Assert.Same(Pet.PetList[i], Pet.CurrentPet);
			Assert.Same(mesh[i], Pet.CurrentPet.MeshPrefab);
			Pet.CurrentPet = null;
		}
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(9999, 1)]
	[InlineData(10000, 2)]
	[InlineData(50000, 3)]
	[InlineData(100000, 4)]
	[InlineData(250000, 5)]
	public void LevelAndStatsFromTheDistance(int distance, int level)
	{
		// With no pet chosen, the stat reads 0.
		Assert.Equal(0, Pet.GetStat("PowerupDistance"));
		PlayerPrefs.SetInt("PetToySoldierUnlocked", 1);
		PlayerData.PetToySoldierDistance = distance;
		Pet.SetPetAsToySoldier();
		// Levels rise at distances of 10,000, 50,000, 100,000 and 250,000. For the toy soldier,
		// power-up time equals the level, power-up distance is 100 per level, and there is no
		// bonus gold.
		Assert.Equal(level, Pet.GetStat("PowerupTime"));
		Assert.Equal(100 * level, Pet.GetStat("PowerupDistance"));
		Assert.Equal(0, Pet.GetStat("BonusGold"));
	}

	[Fact]
	public void RunDistanceIsSavedToThePet()
	{
		PlayerPrefs.SetInt("PetClaudeTheCrabUnlocked", 1);
		PlayerData.PetClaudeTheCrabDistance = 9000;
		Pet.SetPetAsClaudeTheCrab();
		// A distance of 9,000 is level 1, which gives the crab 2 bonus gold.
		Assert.Equal(2, Pet.GetStat("BonusGold"));

		GameData.DistanceThisRun = 1500;
		// Killing the player adds the run's 1,500 to the crab's saved 9,000, giving 10,500. That
		// reaches level 2 and 4 bonus gold, while other pets keep their distance.
		UnityEngine.Object.FindObjectOfType<GamePlayer>().KillPlayer(false);
		Assert.Equal(10500, PlayerData.PetClaudeTheCrabDistance);
		Assert.Equal(10500, Pet.CurrentPet.DistanceRanWithPet);
		Assert.Equal(4, Pet.GetStat("BonusGold"));
		Assert.Equal(0, PlayerData.PetSiameseCatDistance);
	}
}
