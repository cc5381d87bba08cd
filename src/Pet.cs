/*
 * Tracks the chosen pet. The five shared PetList instances each carry a bonus-stat table, and a
 * pet's level comes from the distance run with it. A SetPetAs method checks PlayerData's unlock
 * flag, makes that pet current, loads its saved distance and takes its mesh from the registered
 * PetMeshManager. ApplyDistanceToCurrentPet adds distance and saves the total, and GetStat scales
 * stats by level.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pet
{
public Pet(){}

	
	public static PetMeshManager MeshManager = null;
	
	public static Pet CurrentPet = null;
	public static Pet[] PetList = new Pet[5] {
		new Pet() { m_Name = "Siamese Cat", m_PetStats = new Dictionary<string, int>() { {"PickupChance", 5} } },
		new Pet() { m_Name = "Chihuahua Dog", m_PetStats = new Dictionary<string, int>() { {"BonusPoints", 1} } },
		new Pet() { m_Name = "Claude The Crab", m_PetStats = new Dictionary<string, int>() { {"BonusGold", 2} } },
		new Pet() { m_Name = "Toy Soldier", m_PetStats = new Dictionary<string, int>() { {"PowerupTime", 1}, {"PowerupDistance", 100} } },
		new Pet() { m_Name = "Angry Grandad Ghost", m_PetStats = new Dictionary<string, int>() { {"ResurrectChance", 5} } }
	};
	/// <summary>
	/// Level is the highest index whose barrier the distance reaches. Indices 0 and 1 are both 0,
	/// so any non-negative distance gives at least level 1; 250000 or more gives level 5.
	/// </summary>
	static int[] PetDistanceBarriers = { 0, 0, 10000, 50000, 100000, 250000 };
	
	/// <summary>
	/// A pet whose distance was never set stays at level 0, so all its stats read as 0.
	/// </summary>
	int m_Level = 0;
	int m_DistanceRanWithPet = 0;
	string m_Name = string.Empty;
	
	Dictionary<string, int> m_PetStats = null;
	
	public GameObject MeshPrefab = null;
	
	/// <summary>
	/// Example: Toy Soldier at level 3 gives PowerupDistance 100 × 3 = 300. The result is 0 when
	/// there is no current pet or no such key.
	/// </summary>
	public static int GetStat(string stat)
	{
		if(CurrentPet != null && CurrentPet.m_PetStats.ContainsKey(stat))
		{
			return CurrentPet.m_PetStats[stat] * CurrentPet.m_Level;
		}
		
		return 0;
	}
	public int DistanceRanWithPet { get { return m_DistanceRanWithPet; } set { m_DistanceRanWithPet = value; UpdateLevel(); } }
	public string Name { get{ return m_Name; } }
	
	
	/// <summary>
	/// Example: 60000 passes barriers 0 through 50000 and stops at 100000, giving level 3. A
	/// negative distance fails the first barrier and leaves the old level in place.
	/// </summary>
	void UpdateLevel()
	{
		for(int j = 0; j < PetDistanceBarriers.Length; ++j)
		{
			if(m_DistanceRanWithPet >= PetDistanceBarriers[j])
			{
				m_Level = j;
			}
			else { break; }
		}
	}
	
	/// <summary>
	/// MeshManager must already be set by PetMeshManager.Awake, since it is dereferenced here. If
	/// the pet is locked, CurrentPet is left unchanged.
	/// </summary>
	public static void SetPetAsSiameseCat()
	{
		if(PlayerData.PetSiameseCatUnlocked)
		{
			CurrentPet = PetList[0];
			CurrentPet.DistanceRanWithPet = PlayerData.PetSiameseCatDistance;
			CurrentPet.MeshPrefab = MeshManager.SiameseCatMesh;
		}
		else
		{
			AVMsgBox.Show("Angry Gran Run", "You haven't yet unlocked the Siamese Cat Pet");
		}
	}
		public static void SetPetAsChihuahuaDog()
		{
			if(PlayerData.PetChihuahuaDogUnlocked)
			{
				CurrentPet = PetList[1];
				CurrentPet.DistanceRanWithPet = PlayerData.PetChihuahuaDogDistance;
				CurrentPet.MeshPrefab = MeshManager.ChihuahuaDogMesh;
			}
			else
			{
				AVMsgBox.Show("Angry Gran Run", "You haven't yet unlocked the Chihuahua Dog Pet");
			}
		}
		public static void SetPetAsClaudeTheCrab()
		{
			if(PlayerData.PetClaudeTheCrabUnlocked)
			{
				CurrentPet = PetList[2];
				CurrentPet.DistanceRanWithPet = PlayerData.PetClaudeTheCrabDistance;
				CurrentPet.MeshPrefab = MeshManager.ClaudeTheCrabMesh;
			}
			else
			{
				AVMsgBox.Show("Angry Gran Run", "You haven't yet unlocked the Claude The Crab Pet");
			}
		}
		
	public static void SetPetAsToySoldier()
	{
		if(PlayerData.PetToySoldierUnlocked)
		{
			CurrentPet = PetList[3];
			CurrentPet.DistanceRanWithPet = PlayerData.PetToySoldierDistance;
			CurrentPet.MeshPrefab = MeshManager.ToySoldierMesh;
		}
		else
		{
			AVMsgBox.Show("Angry Gran Run", "You haven't yet unlocked the Toy Soldier Pet");
		}
	}
	public static void SetPetAsAngryGrandad()
	{
		if(PlayerData.PetAngryGrandadUnlocked)
		{
			CurrentPet = PetList[4];
			CurrentPet.DistanceRanWithPet = PlayerData.PetAngryGrandadDistance;
			CurrentPet.MeshPrefab = MeshManager.AngryGrandadMesh;
		}
		else
		{
			AVMsgBox.Show("Angry Gran Run", "You haven't yet unlocked the Angry Grandad Ghost Pet");
		}
	}
	
	/// <summary>
	/// Going through the property setter re-levels the pet. Only a name that exactly matches a
	/// PetList name gets its total saved.
	/// </summary>
	public static void ApplyDistanceToCurrentPet(int distance)
	{
		if(CurrentPet != null)
		{
			CurrentPet.DistanceRanWithPet += distance;

			if(CurrentPet.m_Name == "Siamese Cat")
				PlayerData.PetSiameseCatDistance = CurrentPet.DistanceRanWithPet;
			if(CurrentPet.m_Name == "Chihuahua Dog")
				PlayerData.PetChihuahuaDogDistance = CurrentPet.DistanceRanWithPet;
			if(CurrentPet.m_Name == "Claude The Crab")
				PlayerData.PetClaudeTheCrabDistance = CurrentPet.DistanceRanWithPet;
			if(CurrentPet.m_Name == "Toy Soldier")
				PlayerData.PetToySoldierDistance = CurrentPet.DistanceRanWithPet;
			if(CurrentPet.m_Name == "Angry Grandad Ghost")
				PlayerData.PetAngryGrandadDistance = CurrentPet.DistanceRanWithPet;
			
		}
	}
	
	
	
}
