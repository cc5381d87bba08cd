/*
 * Checks the current theme, its collectable character and the version strings built from
 * csGranRun.versionNumbers. The constructor resets Player and sets versionNumbers from the bundle
 * version before each test.
 */
using UnityEngine;
using Xunit;

public class ThemeTests
{
	public ThemeTests()
	{
		Player.Reset();
		csGranRun.versionNumbers = new csGranRun.VersionNumbers(CurrentBundleVersion.version);
	}

	[Fact]
	public void CurrentThemeAndItsCollectableCharacter()
	{
		Assert.Equal(AGTheme.ThemeEnum.RUSSIA, csGranRun.theme);
		Assert.Same(AGTheme.Russia, AGTheme.CurrentTheme);
		Assert.Same(AGCharacterData.Maria_RussianGirl, AGTheme.CurrentTheme.CollectableCharacter);
		// HasUnlocked is false until the theme's collectable character is unlocked.
		Assert.False(MenuCollectables.HasUnlocked());
		AGCharacterData.Maria_RussianGirl.Unlock();
		Assert.True(MenuCollectables.HasUnlocked());
	}

	[Theory]
	[InlineData("0.9.4", "0.9.4")]
	[InlineData("2.3", "2.3")]
	public void Versions(string bundle, string standard)
	{
		csGranRun.versionNumbers = new csGranRun.VersionNumbers(bundle);
		System.Version v = typeof(AGTheme).Assembly.GetName().Version;
		Assert.Equal(standard, AGTheme.GetStandardVersion());
		// The expected value appends the assembly's Build and Revision to the standard part. For
		// example, 2.3 with Build 5 and Revision 7 would be 2.3.5.7.
		Assert.Equal(standard + "." + v.Build + "." + v.Revision, AGTheme.GetAssemblyVersion());
	}

	[Fact]
	public void VersionLabelShowsTheBundleVersion()
	{
		var go = new GameObject("Version");
		// Adding VersionDisplay alone is expected to leave a GUIText that holds the bundle
		// version.
		go.AddComponent<VersionDisplay>();
		Assert.Equal(CurrentBundleVersion.version, go.GetComponent<GUIText>().text);
	}
}
