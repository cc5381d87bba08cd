/*
 * Editor rating behaviour: HasRated always reports true, and AskToRate sets the shared player
 * flag, logs a trace, then runs the base logic.
 */
using UnityEngine;

public class AVRatingsManagerEditor : AVRatingsManager
{
	public AVRatingsManagerEditor ()
	{
		
	}
	
	protected override void OnStart()
	{
		base.OnStart();
	}
	
	public override bool HasRated ()
	{
		return true;
	}
	
	public override void AskToRate ()
	{
		PlayerData.AskedToRate = 1;
		TorriRo.Debug.Trace("AVRatingsManagerEditor", "Asking to rate");
		base.AskToRate ();
	}

}
