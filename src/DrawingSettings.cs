/*
 * Scale factors from the 320x480 layout the immediate-mode GUI was drawn for to the screen.
 */
using UnityEngine;

public static class DrawingSettings
{
	static bool m_Detected;
	static float m_WidthMultiplier;
	static float m_HeightMultiplier;

	public static float WidthMultiplier
	{
		get
		{
			if (!m_Detected)
				DetectDimensions();
			return m_WidthMultiplier;
		}
	}

	public static float HeightMultiplier
	{
		get
		{
			if (!m_Detected)
				DetectDimensions();
			return m_HeightMultiplier;
		}
	}

	public static void DetectDimensions()
	{
		m_WidthMultiplier = Screen.width / 320f;
		m_HeightMultiplier = Screen.height / 480f;
		m_Detected = true;
	}
}
