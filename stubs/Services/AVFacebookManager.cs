// Stand-in for the Facebook service: signs the local player in and keeps a leaderboard of its own scores.
using System.Collections.Generic;
using UnityEngine;

public class AVFacebookManager
{
	static AVFacebookManager instance;
	public event LoggedInEvent loggedInEvent;
	public event ScoresEvent scoresEvent;
	public string hasLoggedIn;
	public string myFacebookID;
	public List<AVFacebookFriend> facebookFriends = new List<AVFacebookFriend>();

	public static AVFacebookManager Instance()
	{
		return instance ?? (instance = new AVFacebookManager());
	}

	public bool SupportedPlatforms()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	public bool IsLoggedIn()
	{
		return hasLoggedIn != null;
	}

	public bool HasRecievedFacebookReward()
	{
		return PlayerData.FacebookLiked == 1;
	}

	/// <summary>
	/// Signs in at once under the OS user name, firing loggedInEvent before returning; real
	/// Facebook login waits on Facebook's own sign-in.
	/// </summary>
	public void CallFBLogin()
	{
		hasLoggedIn = System.Environment.UserName;
		myFacebookID = "me";
		if (loggedInEvent != null)
			loggedInEvent();
	}

	public void PostWall(string message)
	{
		Debug.Log("Facebook wall: " + message);
	}

	public void PublishScore(int score)
	{
		AVFacebookFriend me = facebookFriends.Find(f => f.ID == myFacebookID);
		if (me == null)
			facebookFriends.Add(me = new AVFacebookFriend { ID = myFacebookID });
		me.Name = hasLoggedIn;
		me.Score = Mathf.Max(me.Score, score);
		facebookFriends.Sort((a, b) => b.Score - a.Score);
		if (scoresEvent != null)
			scoresEvent();
	}
}
