// Stand-in for the Unity engine: PlayerPrefs, kept in memory and saved to a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Prefs;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (s_Prefs == null)
				{
					s_Prefs = new Dictionary<string, object>();
					if (File.Exists(FilePath))
						foreach (var line in File.ReadAllLines(FilePath))
						{
							var p = line.Split('\t');
							string v = Unescape(p[2]);
							s_Prefs[Unescape(p[0])] = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
								: p[1] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : v;
						}
				}
				return s_Prefs;
			}
		}

		static string Escape(string s) => Regex.Replace(s, @"[\\\t\n\r]", m => m.Value == "\t" ? @"\t" : m.Value == "\n" ? @"\n" : m.Value == "\r" ? @"\r" : @"\\");
		static string Unescape(string s) => Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);

		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) => Prefs.Remove(key);
		public static void DeleteAll() => Prefs.Clear();

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => Prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;

		/// <summary>
		/// Only this call writes the file, but Unity also writes PlayerPrefs to disk by itself when
		/// the application quits, and Quit does not do that here.
		/// </summary>
		public static void Save() => File.WriteAllLines(FilePath, Prefs.Select(p => Escape(p.Key) + "\t"
			+ (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Escape(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));

		internal static void Reset()
		{
			s_Prefs = new Dictionary<string, object>();
			File.Delete(FilePath);
		}
	}
}
