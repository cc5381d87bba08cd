// The host: loads the scene, runs frames and plays typed commands (tap, back, wait, die, quit) one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Step handed to Player.Run for each frame, one thirtieth of a second, so every Player.Run(1f,
	/// FrameTime) call covers one second of play.
	/// </summary>
	const float FrameTime = 1f / 30f;
	const string Usage = "usage: tap NAME | back | wait SECONDS | die SCORE DISTANCE COINS | quit";
	/// <summary>
	/// How many entries of Player.OpenedUrls State has already printed, so that each address is
	/// printed once across calls.
	/// </summary>
	static int s_UrlsShown;

	public static void Main(string[] args)
	{
		// The optional first argument names a RuntimePlatform, matched without regard to case, so
		// "android" and "Android" both work; a name that is not in the enum makes Enum.Parse throw
		// before the scene is built.
		if (args.Length > 0)
			Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[0], true);
		Scene.Load();
		// One second of frames runs before the first print-out, so the state shown already
		// includes what the first frames set up, such as NMenuManager pushing the main menu.
		Player.Run(1f, FrameTime);
		Console.Write(State());
		string line;
		// The loop stops when a quit is requested, when input ends, or on a line reading "quit"
		// with any surrounding spaces.
		while (!Player.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Run(line));
		// Reached on every way out of the loop, so stored preferences are written once at exit.
		PlayerPrefs.Save();
		if (Player.QuitRequested)
			Console.WriteLine("quit");
	}

	// Runs one command, then one second of frames; returns the print-out.
	public static string Run(string command)
	{
		// Splits on spaces only and drops empty pieces, so "  wait   2" gives ["wait", "2"].
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length > 0 ? w[0] : "")
		{
			case "tap" when w.Length > 1:
				// The name is cut from the trimmed raw line after its first three characters, so
				// inner spaces survive: "tap Play Button" gives "Play Button", whereas w[1] would
				// give only "Play".
				string name = command.Trim().Substring(3).Trim();
				GameObject go = GameObject.Find(name);
				// A found object receives OnClick, which a ButtonEventHandler on it turns into
				// onTouchUpInside; with no such object the name goes to Player.Click instead.
				if (go != null)
					go.SendMessage("OnClick");
				else
					Player.Click(name);
				break;
			case "back" when w.Length == 1:
				Player.PressKey(KeyCode.Escape);
				break;
			// Numbers is checked first so that Number's float.Parse cannot throw on a bad
			// argument.
			case "wait" when w.Length == 2 && Numbers(w):
				Player.Run(Number(w[1]), FrameTime);
				break;
			// The run's results are set before KillPlayer, which banks them; "die 1200 350.9 40"
			// stores score 1200, distance 350 (the int cast truncates) and 40 coins.
			case "die" when w.Length == 4 && Numbers(w):
				GameData.ScoreThisRun = Number(w[1]);
				GameData.DistanceThisRun = (int)Number(w[2]);
				GameData.CoinsCollectedOnRun = (int)Number(w[3]);
				GameObject.FindObjectOfType<GamePlayer>().KillPlayer(false);
				break;
			default:
				// A malformed or unknown command returns the usage text without running any
				// frames.
				return Usage + "\n";
		}
		Player.Run(1f, FrameTime);
		return State();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Checks every word after the command name; a word that fails to parse makes the whole command
	/// fall through to the usage text.
	/// </summary>
	static bool Numbers(string[] words)
	{
		float number;
		for (int i = 1; i < words.Length; i++)
			if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return false;
		return true;
	}

	static string OneLine(string text)
	{
		// Escapes line breaks so each label or GUI text stays on one output line; "a\nb" prints as
		// a\nb.
		return text.Replace("\n", "\\n");
	}

	// The top menu, the game state, the active labels' texts, the GUI texts and newly opened addresses.
	public static string State()
	{
		var sb = new StringBuilder();
		IMenu top = NMenuManager.Manager.TopMenu;
		// The top menu is printed with its object name and its runtime type, or "none" when the
		// stack is empty.
		sb.Append("menu: ").AppendLine(top == null ? "none" : top.name + " (" + top.GetType().Name + ")");
		sb.Append("state: ").AppendLine(GameData.GameState.ToString());
		foreach (UILabel label in GameObject.FindObjectsOfType<UILabel>())
			if (!string.IsNullOrEmpty(label.text))
				sb.Append("label ").Append(label.name).Append(": ").AppendLine(OneLine(label.text));
		foreach (string text in Player.GuiTexts)
			sb.Append("gui: ").AppendLine(OneLine(text));
		List<string> urls = Player.OpenedUrls;
		// If the list has become shorter than the count already shown, printing restarts from its
		// first entry.
		if (s_UrlsShown > urls.Count)
			s_UrlsShown = 0;
		for (; s_UrlsShown < urls.Count; s_UrlsShown++)
			sb.Append("url: ").AppendLine(urls[s_UrlsShown]);
		return sb.ToString();
	}
}
