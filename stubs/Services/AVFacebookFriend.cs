// Stand-in for the Facebook service's friend record: one leaderboard row.
using UnityEngine;

public class AVFacebookFriend
{
	public string ID;
	public string Name;
	public int Score;
	public Texture2D ProfilePicture;
}
