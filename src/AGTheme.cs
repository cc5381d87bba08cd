/*
 * Defines themed editions of the game. Each AGTheme holds a display name, a collectable, the
 * character tied to that collectable (its ID, data and in-app purchase), leaderboard identifiers
 * for three platforms and an icon folder. Twelve static presets are built with object
 * initializers. CurrentTheme picks one of them on first read by switching on csGranRun.theme, then
 * caches it. Two static helpers build version strings from csGranRun.versionNumbers: one merges
 * them into the assembly's own version, and one stands alone.
 */
using UnityEngine;
using System.Reflection;

public class AGTheme {
    
    /// <summary>
    /// Display name, which does not always match the enum member: XMAS gives "Christmas", and TOKYO
    /// resolves to the preset named "Japan".
    /// </summary>
    public string Name;
    /// <summary>
    /// No preset below sets this, so it is false in every one of them unless other code assigns it.
    /// </summary>
    public bool ShouldUseMidHole;
    public string CollectableName;
    public string CollectableCharacterName;
    /// <summary>
    /// Per-theme key string; the twelve presets all use distinct values, so no two themes share a
    /// key.
    /// </summary>
    public string CollectableSaveDataKey;
    
    /// <summary>
    /// These three character fields are always filled together in a preset: the enum ID, the
    /// AGCharacterData entry and the AVInAppID purchase.
    /// </summary>
    public GranRunCharacters.CharacterNames CollectableCharacterID;
    public AGCharacterData CollectableCharacter;
    public AVInAppID CollectableCharacterIAP;

    /// <summary>
    /// One leaderboard identifier per platform; every preset fills all three.
    /// </summary>
    public string LeaderboardiOSID;
    public string LeaderboardAndroidID;
    public string LeaderboardGameCircleID;

    /// <summary>
    /// Every preset currently uses the same icon folder.
    /// </summary>
    public string IconPath;

    /// <summary>
    /// Every member has a case in CurrentTheme's switch. TOKYO is the only one whose preset has a
    /// different name (Japan).
    /// </summary>
    public enum ThemeEnum
    {
        RUSSIA, PARIS, MEXICO, LONDON, BRAZIL, MIAMI, TURKEY, AUSTRALIA, TOKYO, HALLOWEEN, INDIA, XMAS
    }

    /// <summary>
    /// Stays null until a read of CurrentTheme finds a matching case.
    /// </summary>
    private static AGTheme _currentTheme;
    /// <summary>
    /// Resolves the theme once and then returns the cached preset. A later change to
    /// csGranRun.theme is therefore not picked up by later reads.
    /// </summary>
    public static AGTheme CurrentTheme
    {
        get
        {
            if (_currentTheme == null)
            {
                // Each case assigns one preset, with no fall-through and no default. If theme
                // holds a value outside the named members, no case matches, so null is returned
                // and the switch runs again on the next read.
                switch (csGranRun.theme)
                {
                    case ThemeEnum.AUSTRALIA:
                        _currentTheme = Australia;
                        break;

                    case ThemeEnum.BRAZIL:
                        _currentTheme = Brazil;
                        break;

                    case ThemeEnum.HALLOWEEN:
                        _currentTheme = Halloween;
                        break;

                    case ThemeEnum.INDIA:
                        _currentTheme = India;
                        break;

                    case ThemeEnum.LONDON:
                        _currentTheme = London;
                        break;

                    case ThemeEnum.MEXICO:
                        _currentTheme = Mexico;
                        break;

                    case ThemeEnum.MIAMI:
                        _currentTheme = Miami;

                        break;

                    case ThemeEnum.PARIS:
                        _currentTheme = Paris;
                        break;

                    case ThemeEnum.RUSSIA:
                        _currentTheme = Russia;
                        break;

                    // The enum says TOKYO but the assigned preset is Japan; this is the only case
                    // where the names differ.
                    case ThemeEnum.TOKYO:
                        _currentTheme = Japan;
                        break;

                    case ThemeEnum.TURKEY:
                        _currentTheme = Turkey;
                        break;

                    case ThemeEnum.XMAS:
                        _currentTheme = Xmas;
                        break;
                }
            }

            return _currentTheme;
        }
    }



    /// <summary>
    /// The presets are static fields, so they are built when the type initializes, before any
    /// CurrentTheme getter body runs. Each is a single shared instance, so assigning a field on
    /// one, including through CurrentTheme, changes it for every reader.
    /// </summary>
    public static AGTheme
        Australia = new AGTheme()
        {
            Name = "Australia",
            CollectableName = "Hats",
            CollectableCharacterName = "Australia_Character",
            CollectableSaveDataKey = "Australia_Collectable",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Kangoroo,
            CollectableCharacter = AGCharacterData.Roo_Kangoroo,
            CollectableCharacterIAP = AVInAppUnity.KangarooPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.australia.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_AUSTRALIA",
            LeaderboardGameCircleID = "agr_leaderboard_distance_australia",
            IconPath = "External Assets/Icons/Normal",
        },
        Brazil = new AGTheme()
        {
            Name = "Brazil",
            CollectableName = "Pinata",
            CollectableCharacterName = "BRAZIL_CHARACTER",
            CollectableSaveDataKey = "Brazil_Pinata",
            CollectableCharacterID = GranRunCharacters.CharacterNames.BrazilianGirl,
            CollectableCharacter = AGCharacterData.Jess_BrazilianGirl,
            CollectableCharacterIAP = AVInAppUnity.BrazilianGirlPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.brazil.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_BRAZIL",
            LeaderboardGameCircleID = "agr_leaderboard_distance_brazil",
            IconPath = "External Assets/Icons/Normal",
        },
        Halloween = new AGTheme()
        {
            Name = "Halloween",
            CollectableName = "Skulls",
            CollectableCharacterName = "HALLOWEEN_CHARACTER",
            CollectableSaveDataKey = "HALLOWEEN_SKULLS",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Skeleton,
            CollectableCharacter = AGCharacterData.Bones_Skeleton,
            CollectableCharacterIAP = AVInAppUnity.SkeletonPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.halloween.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_HALLOWEEN",
            LeaderboardGameCircleID = "agr_leaderboard_distance_halloween",
            IconPath = "External Assets/Icons/Normal",
        },
        India = new AGTheme()
        {
            Name = "India",
            CollectableName = "Watches",
            CollectableCharacterName = "INDIA_CHARACTER",
            CollectableSaveDataKey = "India_Watch",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Slumboy,
            CollectableCharacter = AGCharacterData.Raj_Slumboy,
            CollectableCharacterIAP = AVInAppUnity.RajSlumboyPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.india.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_INDIA",
            LeaderboardGameCircleID = "agr_leaderboard_distance_india",
            IconPath = "External Assets/Icons/Normal",
        },
        Japan = new AGTheme()
        {
            Name = "Japan",
            CollectableName = "Rock",
            CollectableCharacterName = "JAPAN_CHARACTER",
            CollectableSaveDataKey = "Japan_Rock",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Golem,
            CollectableCharacter = AGCharacterData.Golem,
            CollectableCharacterIAP = AVInAppUnity.GolemPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.japan.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_JAPAN",
            LeaderboardGameCircleID = "agr_leaderboard_distance_japan",
            IconPath = "External Assets/Icons/Normal",
        },
        London = new AGTheme()
        {
            Name = "London",
            CollectableName = "Crowns",
            CollectableCharacterName = "LONDON_CHARACTER",
            CollectableSaveDataKey = "London_Pinata",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Guardian,
            CollectableCharacter = AGCharacterData.Harry_Guardian,
            CollectableCharacterIAP = AVInAppUnity.GuardPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.london.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_LONDON",
            LeaderboardGameCircleID = "agr_leaderboard_distance_london",
            IconPath = "External Assets/Icons/Normal",
        },
        Mexico = new AGTheme()
        {
            Name = "Mexico",
            CollectableName = "Pinatas",
            CollectableCharacterName = "MEXICO_CHARACTER",
            CollectableSaveDataKey = "Mexico_Pinata",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Mexican,
            CollectableCharacter = AGCharacterData.Carlos_Mexican,
            CollectableCharacterIAP = AVInAppUnity.MexicanPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.mexico.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_MEXICO",
            LeaderboardGameCircleID = "ANDROID_LEADERBOARD_ID_MEXICO",
            IconPath = "External Assets/Icons/Normal",
        },
        Miami = new AGTheme()
        {
            Name = "Miami",
            CollectableName = "Roller Blade",
            CollectableCharacterName = "Miami_Character",
            CollectableSaveDataKey = "Miami_Collectable_1",
            CollectableCharacterID = GranRunCharacters.CharacterNames.RollerSkater,
            CollectableCharacter = AGCharacterData.Chad_RollerSkater,
            CollectableCharacterIAP = AVInAppUnity.RollerBladerPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.miami.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_MIAMI",
            LeaderboardGameCircleID = "agr_leaderboard_distance_miami",
            IconPath = "External Assets/Icons/Normal",
        },
        Paris = new AGTheme()
        {
            Name = "Paris",
            CollectableName = "Hearts",
            CollectableCharacterName = "PARIS_CHARACTER",
            CollectableSaveDataKey = "Paris_Heart",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Cupid,
            CollectableCharacter = AGCharacterData.Cupid,
            CollectableCharacterIAP = AVInAppUnity.Cupid7DaysPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.paris.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_PARIS",
            LeaderboardGameCircleID = "ANDROID_LEADERBOARD_ID_PARIS",
            IconPath = "External Assets/Icons/Normal",
        },
        Russia = new AGTheme()
        {
            Name = "Russia",
            CollectableName = "Red Ushanka",
            CollectableCharacterName = "RUSSIA_CHARACTER",
            CollectableSaveDataKey = "Russia_Hat",
            CollectableCharacterID = GranRunCharacters.CharacterNames.RussiaGirl,
            CollectableCharacter = AGCharacterData.Maria_RussianGirl,
            CollectableCharacterIAP = AVInAppUnity.RussianGirlPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.russia.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_RUSSIA",
            LeaderboardGameCircleID = "agr_leaderboard_distance_Russia",
            IconPath = "External Assets/Icons/Normal",
        },
        Turkey = new AGTheme()
        {
            Name = "Turkey",
            CollectableName = "Fez",
            CollectableCharacterName = "Turkey_Character",
            CollectableSaveDataKey = "Turkey_Collectable",
            CollectableCharacterID = GranRunCharacters.CharacterNames.CarpetMan,
            CollectableCharacter = AGCharacterData.Ali_CarpetMan,
            CollectableCharacterIAP = AVInAppUnity.CarpetManPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.turkey.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_TURKEY",
            LeaderboardGameCircleID = "agr_leaderboard_distance_turkey",
            IconPath = "External Assets/Icons/Normal",
        },
        Xmas = new AGTheme()
        {
            Name = "Christmas",
            CollectableName = "Candy Canes",
            CollectableCharacterName = "XMAS_CHARACTER",
            CollectableSaveDataKey = "Xmas_Cane",
            CollectableCharacterID = GranRunCharacters.CharacterNames.Santa,
            CollectableCharacter = AGCharacterData.Santa,
            CollectableCharacterIAP = AVInAppUnity.SantaPurchase,
            LeaderboardiOSID = "com.torriro.angrygranrun.xmas2015.leaderboard.distance",
            LeaderboardAndroidID = "ANDROID_LEADERBOARD_ID_XMAS",
            LeaderboardGameCircleID = "ANDROID_LEADERBOARD_ID_XMAS",
            IconPath = "External Assets/Icons/Normal",
        };


    public static string GetAssemblyVersion()
    {
        var version_numbers = csGranRun.versionNumbers;

        // Version.ToString() always yields at least major.minor, so indices 0 and 1 exist. How
        // many more chunks follow depends on how the assembly version was defined.
        string[] version_chunks = Assembly.GetAssembly(typeof(AGTheme)).GetName().Version.ToString().Split('.');
        version_chunks[0] = version_numbers.major.ToString();
        // Putting the patch inside chunk 1 adds a component instead of replacing one, so the
        // result can have one more dotted part than the assembly version.
        version_chunks[1] = version_numbers.androidPatch > 0 ?
            version_numbers.minior.ToString() + "." + version_numbers.androidPatch.ToString()
            : version_numbers.minior.ToString();

        string version_string = string.Empty;
        // Joins the chunks with dots and puts no dot after the last one.
        for (int i = 0; i < version_chunks.Length; i++)
        {
            version_string += i < version_chunks.Length - 1 ? version_chunks[i] + '.' : version_chunks[i];
        }
        return version_string;
    }

    /// <summary>
    /// Builds major.minor and appends .androidPatch only when the patch is above zero; zero or
    /// negative is left out. Example: major 3 and minior 5 give 3.5, and androidPatch 2 makes it
    /// 3.5.2. Unlike GetAssemblyVersion, this ignores the assembly version.
    /// </summary>
    public static string GetStandardVersion()
    {
        var version_numbers = csGranRun.versionNumbers;
        string version_string = version_numbers.major.ToString() + "." + version_numbers.minior.ToString();
        if (version_numbers.androidPatch > 0)
        {
            version_string += "." + version_numbers.androidPatch.ToString();
        }
        return version_string;
    }
}
