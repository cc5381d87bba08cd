/*
 * Checks the saved-data layer. AVPrefs stores typed values in PlayerPrefs under encoded keys and
 * values, and falls back to defaults for missing or unparsable entries. AVSecureInt returns what
 * was set, and saved progress carries into a separate run of the game program. RunProgram starts
 * that program as a child process and feeds it console commands.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
	public SavedDataTests()
	{
		Player.Reset();
	}

	[Fact]
	public void TypedValuesAreStoredBase64()
	{
		DateTime day = new DateTime(2024, 2, 29, 13, 45, 0);
		AVPrefs.SetBool("b", true);
		AVPrefs.SetInt("i", 42);
		AVPrefs.SetFloat("f", 2.5f);
		AVPrefs.SetDateTime("d", day);
		AVPrefs.SetString("s", "héllo");
		Assert.True(AVPrefs.GetBool("b", false));
		Assert.Equal(42, AVPrefs.GetInt("i", 0));
		Assert.Equal(2.5f, AVPrefs.GetFloat("f", 0f));
		Assert.Equal(day, AVPrefs.GetDateTime("d", DateTime.MinValue));
		Assert.Equal("héllo", AVPrefs.GetString("s", null));
		// Keys are encoded too, so the plain key is absent from PlayerPrefs and the raw value is
		// found only under the encoded key.
		Assert.True(AVPrefs.HasKey("i"));
		Assert.False(PlayerPrefs.HasKey("i"));
		Assert.Equal("NDI=", PlayerPrefs.GetString("aQ=="));
	}

	[Fact]
	public void DefaultsWhenMissingOrUnparsable()
	{
		DateTime day = new DateTime(2000, 1, 1);
		Assert.False(AVPrefs.HasKey("x"));
		Assert.Equal("def", AVPrefs.GetString("x", "def"));
		Assert.Equal(7, AVPrefs.GetInt("x", 7));
		// A stored value that cannot be parsed as the requested type gives each getter's default.
		AVPrefs.SetString("x", "not a value");
		Assert.True(AVPrefs.GetBool("x", true));
		Assert.Equal(7, AVPrefs.GetInt("x", 7));
		Assert.Equal(1.5f, AVPrefs.GetFloat("x", 1.5f));
		Assert.Equal(day, AVPrefs.GetDateTime("x", day));
	}

	[Fact]
	public void SecureIntReturnsTheLastValueSet()
	{
		var secure = new AVSecureInt(5);
		Assert.Equal(5, secure.Value);
		// Fifty writes in a row each read back exactly.
		for (int i = 1; i <= 50; i++)
		{
			secure.Value = i * 3;
			Assert.Equal(i * 3, secure.Value);
		}
	}

	static string RunProgram(params string[] commands)
	{
		// The program runs from the test output folder, with that folder as its working directory,
		// so relative paths resolve there.
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = AppContext.BaseDirectory
		};
		using (Process p = Process.Start(start))
		{
			foreach (string command in commands)
				p.StandardInput.WriteLine(command);
			// The final quit lets the child exit, so ReadToEnd, which waits for the end of output,
			// can return.
			p.StandardInput.WriteLine("quit");
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	[Fact]
	public void ProgressLastsToTheNextRunOfTheProgram()
	{
		string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		string best = AVPrefs.Base64Encode("Best") + "\tstring\t" + AVPrefs.Base64Encode("99");
		PlayerData.Coins = 1234;
		AVPrefs.SetInt("Best", 99);
		// Nothing is written until Save. The AVPrefs entry is one line holding the encoded key, a
		// type tag and the encoded value, separated by tabs.
		Assert.False(File.Exists(file));
		AVPrefs.Save();
		Assert.Contains(best, File.ReadAllLines(file));

		// The child dies with 77 coins and saves 1,234 + 77 = 1,311 as a plain int line, keeping
		// the earlier AVPrefs entry. A second child with no commands starts in the main menu.
		Assert.Contains("state: Death", RunProgram("die 10 10 77"));
		string[] lines = File.ReadAllLines(file);
		Assert.Contains(best, lines);
		Assert.Contains("Coins\tint\t1311", lines);
		Assert.Contains("state: MainMenu", RunProgram());
	}
}
