/*
 * Web rating manager: it overrides nothing, so all rating behaviour comes from AVRatingsManager.
 */
using UnityEngine;

public class AVRatingsManagerWeb : AVRatingsManager
{
	public AVRatingsManagerWeb ()
	{
		
	}
}
