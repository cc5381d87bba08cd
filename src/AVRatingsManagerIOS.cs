/*
 * iOS rating behaviour: asking sets the shared player-data flag, passes the app name to the native
 * binding, then runs the base logic.
 */
using UnityEngine;

public class AVRatingsManagerIOS : AVRatingsManager
{
	public AVRatingsManagerIOS ()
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
		AVRatingsManagerBinding.AskToRate("Angry Gran Run");
		base.AskToRate ();
	}

}
