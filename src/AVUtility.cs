/*
 * Small helpers for tweens and text.
 */
using System;
using UnityEngine;

public static class AVUtility
{
	public static void TweenPositionEaseInOut(GameObject go, float duration, Vector3 localPosition)
	{
		// Starts the tween, then sets its easing on the returned TweenPosition.
		TweenPosition.Begin(go, duration, localPosition).method = TweenPosition.Method.EaseInOut;
	}

	public static string ScrambleStringFlip(string text)
	{
		// Reverses the character order, so "abc" becomes "cba".
		char[] chars = text.ToCharArray();
		Array.Reverse(chars);
		return new string(chars);
	}

	/// <summary>
	/// N0 groups thousands with the current culture's separator and shows no decimals: 1234567
	/// becomes "1,234,567" under an English culture.
	/// </summary>
	public static string NumberWithCommas(int number) { return number.ToString("N0"); }

	/// <summary>
	/// Cuts the name to its first maxLength characters: ("Samantha", 4) gives "Sama".
	/// </summary>
	public static string ShortenName(string name, int maxLength) { return name.Length > maxLength ? name.Substring(0, maxLength) : name; }
}
