/*
 * Asks the player to rate the game, made for the platform the game runs on.
 */
using UnityEngine;

public class AVRatingsManager
{
	static AVRatingsManager m_Manager;
	static RuntimePlatform m_Platform;

	public static AVRatingsManager Manager
	{
		get
		{
			// The manager is rebuilt whenever Application.platform differs from the one it was
			// made for, and OnStart runs once for each manager built.
			if (m_Manager == null || m_Platform != Application.platform)
			{
				m_Platform = Application.platform;
				switch (m_Platform)
				{
					case RuntimePlatform.Android: m_Manager = new AVRatingsManagerAndroid(); break;
					case RuntimePlatform.IPhonePlayer: m_Manager = new AVRatingsManagerIOS(); break;
					case RuntimePlatform.OSXPlayer: m_Manager = new AVRatingsManagerMac(); break;
					// WebGL and both browser players share the web manager; every platform not
					// listed, desktop included, gets the editor manager.
					case RuntimePlatform.WebGLPlayer:
					case RuntimePlatform.OSXWebPlayer:
					case RuntimePlatform.WindowsWebPlayer: m_Manager = new AVRatingsManagerWeb(); break;
					default: m_Manager = new AVRatingsManagerEditor(); break;
				}
				m_Manager.OnStart();
			}
			return m_Manager;
		}
	}

	protected virtual void OnStart()
	{
	}

	/// <summary>
	/// HasRated is true only once AskToRate has stored 1 in AskedToRate and saved it.
	/// </summary>
	public virtual bool HasRated() { return PlayerData.AskedToRate == 1; }

	public virtual void AskToRate()
	{
		PlayerData.AskedToRate = 1;
		PlayerData.SaveAll();
	}
}
