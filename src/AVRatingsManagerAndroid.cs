/*
 * Android rating flow: asking sets a shared player-data flag, opens the native rate screen, then
 * runs the base logic.
 */
using UnityEngine;

public class AVRatingsManagerAndroid : AVRatingsManager
{
	public AVRatingsManagerAndroid ()
	{
		
	}
	
	protected override void OnStart()
	{
		base.OnStart();
	}
	
	public override bool HasRated ()
	{
		// True once AskToRate has set the flag.
		return PlayerData.AskedToRate == 1;
	}
	
	public override void AskToRate ()
	{
		PlayerData.AskedToRate = 1;
		AVAndroidInterface.RateGame("Angry Gran Run","com.torriro.angrygranrun");
		base.AskToRate ();
	}

}
