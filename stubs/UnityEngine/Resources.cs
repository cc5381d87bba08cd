// Stand-in for the Unity engine: Resources, loading text assets and prefab templates from the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (!s_Loaded.TryGetValue(path, out var asset))
				s_Loaded[path] = asset = Read(path);
			return asset;
		}

		/// <summary>
		/// Does nothing and returns nothing here, but Unity's version frees unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		static Object Read(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
			if (File.Exists(file + ".txt"))
				return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			if (!File.Exists(file + ".prefab"))
				return null;
			// A template stays out of the scene: not active in hierarchy and not listed.
			int listed = GameObject.All.Count;
			var template = new GameObject(name) { template = true };
			foreach (var line in File.ReadAllLines(file + ".prefab").Where(l => l.Trim() != ""))
			{
				var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				var child = new GameObject(parts[0]);
				child.transform.SetParent(template.transform);
				if (parts.Length > 1)
					child.AddComponent(AppDomain.CurrentDomain.GetAssemblies()
						.Select(a => a.GetType(parts[1]) ?? a.GetType("UnityEngine." + parts[1])).First(t => t != null));
			}
			GameObject.All.RemoveRange(listed, GameObject.All.Count - listed);
			return template;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}
}
