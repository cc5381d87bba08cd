/*
 * Editor build of the social interface: each action only writes a trace line and opens nothing.
 * IsLoggedIn is always false, and post and follow always return false without invoking their
 * completion handlers.
 */
using System;
using UnityEngine;

public class AVTwitterEditor : AVTwitterUnity
{
	public AVTwitterEditor ()
	{
		
	}
	
	public override void Login ()
	{
		TorriRo.Debug.Trace("AVTwitterEditor", "Twitter Logging In");
	}
	
	public override bool IsLoggedIn ()
	{
		return false;
	}
	
	public override bool PostMessage (string msg, string url, string[] hashtags, Action completionHandler)
	{
		TorriRo.Debug.Trace("AVTwitterEditor", "Twitter posting message: " + msg);
		
		return false;
	}
	
	public override bool FollowUser (string user, Action<string> completionHandler)
	{
		TorriRo.Debug.Trace("AVTwitterEditor", "Twitter follow user: " + user);
		return false;
	}
}
