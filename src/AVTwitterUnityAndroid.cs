/*
 * Android social sharing: login is handled by the native interface, while posting and following
 * open the network's web intent pages in a browser.
 */
using System;
using UnityEngine;

public class AVTwitterUnityAndroid : AVTwitterUnity
{
	public AVTwitterUnityAndroid ()
	{
		
	}
	
	public override void Login ()
	{
		AVAndroidInterface.Twitter.Login();
	}
	
	public override bool IsLoggedIn ()
	{
		return AVAndroidInterface.Twitter.IsLoggedIn();
	}
	
	public override bool PostMessage (string msg, string url, string[] hashtags, Action completionHandler)
	{
		string tweetMessage = string.Empty;
		if (msg != null)
			tweetMessage += msg.Replace (' ', '+');
		if (url != null)
			tweetMessage += " " + url;
		if (hashtags != null && hashtags.Length > 0)
		{
			// Example: msg "hi there", url null and tags {a,b} give text=hi+there+&hashtags=a,b.
			tweetMessage +="+&hashtags="+hashtags[0];
			for(int i = 1; i < hashtags.Length; i++)
				tweetMessage += ","+hashtags[i];
		}
		Application.OpenURL("https://twitter.com/intent/tweet?text="+tweetMessage);
		
		// Always returns false, and completionHandler is never invoked.
		return false;
	}
	
	public override bool FollowUser (string user, Action<string> completionHandler)
	{
		Application.OpenURL("https://twitter.com/intent/user?screen_name="+user);
		return false;
	}
}
