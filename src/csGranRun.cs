/*
 * Game-wide settings: the current theme, the version numbers and the monthly collectable cut-off.
 */
using System;

public class csGranRun
{
	public enum AGArtSet { }

	public class VersionNumbers
	{
		public int major;
		public int minior;
		public int androidPatch;

		/// <summary>
		/// Parses a dotted version such as "2.5" into major 2, minior 5 and androidPatch 0; missing
		/// parts become 0, parts past the third are ignored, and a non-numeric part makes int.Parse
		/// throw FormatException.
		/// </summary>
		public VersionNumbers(string version)
		{
			string[] parts = version.Split('.');
			major = int.Parse(parts[0]);
			minior = parts.Length > 1 ? int.Parse(parts[1]) : 0;
			androidPatch = parts.Length > 2 ? int.Parse(parts[2]) : 0;
		}
	}

	public static AGTheme.ThemeEnum theme = AGTheme.ThemeEnum.RUSSIA;
	public static VersionNumbers versionNumbers = new VersionNumbers(CurrentBundleVersion.version);

	public static DateTime monthlyCollectableCutOffDate
	{
		// The 1st of the current month, plus one month, minus one tick: the month's last day at
		// 23:59:59.9999999 local time.
		get { return new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddTicks(-1); }
	}
}
