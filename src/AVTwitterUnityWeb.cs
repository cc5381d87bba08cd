/*
 * Web build of social sharing: it never reports a login, and posting or following opens the
 * network's intent page in the browser.
 */
using System;
using UnityEngine;

public class AVTwitterUnityWeb : AVTwitterUnity
{
	public AVTwitterUnityWeb ()
	{
		
	}
	
	public override void Login ()
	{
	}
	
	public override bool IsLoggedIn ()
	{
		return false;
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
			// Tags after the first are appended comma-separated, so tags {x,y,z} add
			// +&hashtags=x,y,z.
			tweetMessage +="+&hashtags="+hashtags[0];
			for(int i = 1; i < hashtags.Length; i++)
				tweetMessage += ","+hashtags[i];
		}
		Application.OpenURL("https://twitter.com/intent/tweet?text="+tweetMessage);
		// Returns false whether or not the page opened.
		return false;// doesnt work on web
	}
	
	public override bool FollowUser (string user, Action<string> completionHandler)
	{
		Application.OpenURL("https://twitter.com/intent/user?screen_name="+user);
		return false;
	}
}
