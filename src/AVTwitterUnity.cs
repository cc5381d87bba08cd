/*
 * Base of the platform Twitter handlers, made for the platform the game runs on.
 */
using System;
using UnityEngine;

public abstract class AVTwitterUnity
{
	static AVTwitterUnity m_Instance;
	static RuntimePlatform m_Platform;

	public static AVTwitterUnity Instance
	{
		get
		{
			// As with the ratings manager, the handler is rebuilt when Application.platform
			// changes; Android, iPhone and the web players have their own handlers, and every
			// other platform gets the editor one.
			if (m_Instance == null || m_Platform != Application.platform)
			{
				m_Platform = Application.platform;
				switch (m_Platform)
				{
					case RuntimePlatform.Android: m_Instance = new AVTwitterUnityAndroid(); break;
					case RuntimePlatform.IPhonePlayer: m_Instance = new AVTwitterUnityIOS(); break;
					case RuntimePlatform.WebGLPlayer:
					case RuntimePlatform.OSXWebPlayer:
					case RuntimePlatform.WindowsWebPlayer: m_Instance = new AVTwitterUnityWeb(); break;
					default: m_Instance = new AVTwitterEditor(); break;
				}
			}
			return m_Instance;
		}
	}

	public abstract void Login();
	public abstract bool IsLoggedIn();
	/// <summary>
	/// completionHandler is optional; the returned bool comes from the platform handler.
	/// </summary>
	public abstract bool PostMessage(string msg, string url, string[] hashtags, Action completionHandler = null);
	public abstract bool FollowUser(string user, Action<string> completionHandler);
}
