/*
 * Mac rating behaviour: asking sets the shared player-data flag and runs the base logic, and
 * HasRated reads that flag back.
 */
using UnityEngine;

public class AVRatingsManagerMac : AVRatingsManager
{
	public AVRatingsManagerMac ()
	{
		
	}
	
	protected override void OnStart()
	{
		base.OnStart();
	}
	
	public override bool HasRated ()
	{
		return PlayerData.AskedToRate == 1;
	}
	
	public override void AskToRate ()
	{
		PlayerData.AskedToRate = 1;
		base.AskToRate ();
	}

}
