/*
 * iOS social sharing: it always reports a login, posting does nothing and returns false, and
 * following opens the user's intent page in the browser.
 */
using System;

public class AVTwitterUnityIOS : AVTwitterUnity
{
	public AVTwitterUnityIOS ()
	{
		
	}
	
	public override void Login ()
	{
	}
	
	public override bool IsLoggedIn ()
	{
		return true;
	}
	
	public override bool PostMessage (string msg, string url, string[] hashtags, Action completionHandler)
	{
		return false;
	}

	public override bool FollowUser (string user, Action<string> completionHandler)
	{
		UnityEngine.Application.OpenURL("https://twitter.com/intent/user?screen_name="+user);
		return false;
	}
}
