/*
 * Plays the menu sounds through one AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the static Play methods do nothing while it is null.
	/// </summary>
	public static AudioManager Manager;

	public AudioClip MenuBongoTry;
	public AudioClip MenuForward;
	public AudioClip MenuBack;
	public AudioClip ShopUpgrade;
	public AudioClip AmbientStreet;

	AudioSource m_Source;

	void Awake()
	{
		Manager = this;
		// Reuses an AudioSource already on the object, or adds one.
		m_Source = GetComponent<AudioSource>();
		if (m_Source == null)
		{
			m_Source = gameObject.AddComponent<AudioSource>();
		}
	}

	public void PlaySound(AudioClip clip)
	{
		// There is one source, so a new sound replaces the one already playing and starts from its
		// beginning.
		m_Source.clip = clip;
		m_Source.Play();
	}

	public static void PlayMenuForward()
	{
		if (Manager != null) Manager.PlaySound(Manager.MenuForward);
	}

	public static void PlayMenuBack()
	{
		if (Manager != null) Manager.PlaySound(Manager.MenuBack);
	}

	public static void PlayShopUpgrade()
	{
		if (Manager != null) Manager.PlaySound(Manager.ShopUpgrade);
	}

	public static void PlayAmbientStreet()
	{
		if (Manager != null) Manager.PlaySound(Manager.AmbientStreet);
	}

	public static void StopAllAudio()
	{
		// AudioListener.pause pauses every sound in the game, not just this source; ResumeAllAudio
		// clears it.
		AudioListener.pause = true;
	}

	public static void ResumeAllAudio()
	{
		AudioListener.pause = false;
	}
}
