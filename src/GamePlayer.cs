/*
 * The runner's end of a run: banks the run's coins and distance, then shows the level end.
 */
using UnityEngine;

public class GamePlayer : MonoBehaviour
{
	public void KillPlayer(bool quit)
	{
		PlayerData.Coins += GameData.CoinsCollectedOnRun;
		Pet.ApplyDistanceToCurrentPet(GameData.DistanceThisRun);
		GameData.CoinsToSpend = PlayerData.Coins;
		if (!quit)
		{
			GameData.GameState = GameState.Death;
			NMenuManager.Manager.DisplayDeathMenu();
		}
	}
}
