/*
 * Wraps PlayerPrefs so that every value is stored as a string, with both key and value
 * Base64-encoded from UTF-8. Typed getters read through GetString and parse the text. They return
 * the supplied default when the key is missing or the text does not parse. Typed setters format
 * the value with ToString and pass it to SetString. Changes reach disk when Save or Commit calls
 * PlayerPrefs.Save.
 */
using UnityEngine;
using System;

public class AVPrefs
{
	public static bool GetBool(string key, bool defaultValue)
	{
		// TryParse overwrites b even when it fails, so the default has to be returned explicitly.
		bool b = defaultValue;
		if (bool.TryParse(GetString(key, string.Empty), out b))
			return b;
		return defaultValue;
	}
	
	public static void SetBool(string key, bool val)
	{
		SetString(key, val.ToString());
	}
	
	public static int GetInt(string key, int defaultValue)
	{
		int i = defaultValue;
		if (int.TryParse(GetString(key, string.Empty), out i))
			return i;
		return defaultValue;
	}
	
	public static void SetInt(string key, int val)
	{
		SetString(key, val.ToString());
	}
	
	public static float GetFloat(string key, float defaultValue)
	{
		float f = defaultValue;
		if (float.TryParse(GetString(key, string.Empty), out f))
			return f;
		return defaultValue;
	}
	
	public static void SetFloat(string key, float val)
	{
		SetString(key, val.ToString());
	}
	
		
	public static DateTime GetDateTime(string key, DateTime defaultValue)
	{
		DateTime d = defaultValue;
		if (DateTime.TryParse(GetString(key, string.Empty), out d))
			return d;
		return defaultValue;
	}
	
	public static void SetDateTime(string key, DateTime val)
	{
		SetString(key, val.ToString());
	}
	
	public static string GetString(string key, string def)
	{
		// Lookups use the encoded key: "a" is stored as "YQ==", so a PlayerPrefs call with the
		// plain key will not find these entries.
		string encodedKey = Base64Encode(key);
		return PlayerPrefs.HasKey(encodedKey) ? Base64Decode(PlayerPrefs.GetString(encodedKey)) : def;
	}
	
	public static void SetString(string key, string val)
	{
		// Key and value are both encoded, so SetString and GetString must always be used as a
		// pair.
		PlayerPrefs.SetString(Base64Encode(key), Base64Encode(val));
	}
	
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(Base64Encode(key));
	}
	
	public static void Save()
	{
		Commit();
	}
	
	public static void Commit()
	{
		PlayerPrefs.Save();
	}

	public static string Base64Encode(string plainText)
	{
		byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
		return Convert.ToBase64String(plainTextBytes);
	}
	
	public static string Base64Decode(string base64EncodedData)
	{
		byte[] base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
		return System.Text.Encoding.UTF8.GetString(base64EncodedBytes, 0, base64EncodedBytes.Length);
	}
}
