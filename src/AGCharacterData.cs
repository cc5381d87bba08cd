/*
 * Defines the playable costume catalogue as static instances that register themselves in a shared
 * list. It also ties each costume to its saved unlock flag, to the selected-skin setting and to a
 * menu model that is built on first use. Each constructor call appends the new instance to
 * StaticList, so the list holds every entry in declaration order. The static lookups scan that
 * list from the front and return the first match. Unlock state is read and written under each
 * entry's UnlockKey, through PlayerPrefs or through PlayerData's secure integer store, chosen by
 * the private save type. Menu code calls GetGameObject to build and cache a model, uses Show, Hide
 * and DestroyGameObject to manage it, and calls GetOrderedCharacters for the display list, where
 * some entries appear only once unlocked or while their theme is current.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Entries are reference objects shared through static fields, so a change to a field of, for
/// example, Gran is seen by every caller holding that entry. The 38 declared entries use IDs 0
/// through 37, each exactly once, which lets ID lookups and IsEquipped identify a single entry.
/// </summary>
public class AGCharacterData 
{
    /// <summary>
    /// Unsecure routes unlock flags through PlayerPrefs and BasicScramble routes them through
    /// PlayerData.GetIntSecure and SetIntSecure. Unsecure is the first member, so it is the value a
    /// field gets when nothing sets it.
    /// </summary>
    public enum SaveType { Unsecure, BasicScramble };
    /// <summary>
    /// Set only inside the object initializers below. Entries that omit it (Gran, Wonder, Zombie,
    /// Hippy, Banana, Dino, Penguin, Panda, SkaterGirl, Ninja and Xmas) keep Unsecure and store
    /// their flag in PlayerPrefs.
    /// </summary>
    private SaveType m_SaveType;
    
    /// <summary>
    /// Filled by the constructor rather than by an initializer, so it stays null until the first
    /// entry is built. Its order follows the static fields below, Rozz_Alien first and Zombie last,
    /// and that order decides which entry a lookup returns when a value repeats. Any instance
    /// created elsewhere with new is appended as well.
    /// </summary>
    public static List<AGCharacterData> StaticList;

    /// <summary>
    /// Makes IsUnlocked return true without reading storage; only Gran sets it.
    /// </summary>
    public bool IsFree;
    public bool IsSpecial;
    /// <summary>
    /// Only Xmas sets this flag.
    /// </summary>
    public bool IsPermaLocked;
    public bool IsMobileExclusive;
    public bool IsMonthlyCollectable; // A spotlight character from a monthly sale
    /// <summary>
    /// The four entries that set this flag (ArabPrince, GingerbreadMan, Santa and CaptainCuddles)
    /// are also the only ones that give WingsRotation a value; every other entry leaves
    /// WingsRotation at zero.
    /// </summary>
    public bool UseWingRotationOverride;
    /// <summary>
    /// Set on Banana, Hippy, Panda, Wonder, Golem and Roo; every other entry leaves it false.
    /// </summary>
    public bool UsingV2AnimationNames;
    
    /// <summary>
    /// Entries that omit Price keep 0 (Gran, Dino, Penguin, Snowman and Xmas). GetPriceForType
    /// returns that 0 for them, which differs from the -1 it returns when no entry matches at all.
    /// </summary>
    public int Price;
    /// <summary>
    /// Compared with PlayerData.SkinSelected by IsEquipped and written to it by SetAsSelected, so
    /// this is the value saved as the selected skin. Gran sets no ID and so has 0.
    /// </summary>
    public int ID;
    /// <summary>
    /// Matched by GetDataForName with an exact, case-sensitive string comparison.
    /// </summary>
    public string Name;
    /// <summary>
    /// Passed to MenuCostume.CreateCharacterObject when ResourcePathIdle is null or empty. Xmas
    /// leaves it null.
    /// </summary>
    public string PrefabName;
    public string Description;
    /// <summary>
    /// Storage key for the unlock flag. IsUnlocked counts an entry as unlocked only when the stored
    /// value is exactly 1.
    /// </summary>
    public string UnlockKey;
    public string ResourcePath;
    /// <summary>
    /// When this is non-empty, GetGameObject loads it with Resources.Load instead of using
    /// PrefabName. Only Golem, Roo, Raj_Slumboy and Superhero set it.
    /// </summary>
    public string ResourcePathIdle;
    public bool HasGender;
    /// <summary>
    /// Defaults to false, so entries that set HasGender without IsMale read as not male.
    /// </summary>
    public bool IsMale;
    /// <summary>
    /// Gran leaves this at the enum's default value. A type lookup for that value therefore reaches
    /// Gran unless an entry earlier in StaticList carries the same value.
    /// </summary>
    public GranRunCharacters.CharacterNames CharacterEnum;

    /// <summary>
    /// Every entry sets WingsPositionOffset, but only EasterBunny and Panda set a shield offset;
    /// the rest keep Vector3.zero.
    /// </summary>
    public Vector3 ShieldPositionOffset;
    public Vector3 WingsPositionOffset;
    public Vector3 WingsRotation;
    public Vector3 BasePositionOffset;

    /// <summary>
    /// Stays null for entries whose initializer does not assign a purchase.
    /// </summary>
    public AVInAppID LinkedIAPData;
    /// <summary>
    /// Cache for the menu model. GetGameObject fills it once and DestroyGameObject clears it, and
    /// ShowGameObject and HideGameObject act only while it is non-null.
    /// </summary>
    public GameObject GameObjectData;
    /// <summary>
    /// Assigned from the model's charBoughtSprite child at the moment GetGameObject builds the
    /// model.
    /// </summary>
    public UISprite UnlockedSprite;

    /// <summary>
    /// Runs before the object initializer assigns any fields, so each entry joins the list while
    /// its fields still hold defaults. The later assignments show through because the list holds
    /// the reference itself. Equals is not overridden here, so Contains compares references, never
    /// finds a freshly built object and always appends it.
    /// </summary>
    public AGCharacterData()
    {
        if (StaticList == null) StaticList = new List<AGCharacterData>();
        if (StaticList.Contains(this) == false) StaticList.Add(this);
    }


    /// <summary>
    /// Static fields are initialized in textual order, so this first entry becomes StaticList[0].
    /// </summary>
    public static AGCharacterData Rozz_Alien = new AGCharacterData()
    {
        IsSpecial = true,
        Price = 75000,
        ID = 21,
        Name = "Rozz",
        PrefabName = "Alien",
        Description = "This guy is outta this world!",
        UnlockKey = "SkinAlienUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Alien,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData ArabPrince = new AGCharacterData()
    {
        Price = 900000,
        ID = 14,
        Name = "Arab Prince",
        PrefabName = "ArabPrince",
        Description = "The first revive of a run is free.",
        UnlockKey = "SkinArabPrinceUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.ArabPrince,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.05f, 0.0f, 0.01f),
        UseWingRotationOverride = true,
        WingsRotation = new Vector3(0, 20, 270),

        HasGender = true,
        IsMale = true
    };
    
    /// <summary>
    /// Keeps the default Unsecure save type, so its unlock flag is read from PlayerPrefs.
    /// </summary>
    public static AGCharacterData Banana = new AGCharacterData()
    {
        Price = 30000,
        ID = 4,
        Name = "Banana Gran",
        PrefabName = "BananaGran",
        Description = "Double and Triple coins appear more often.",
        UnlockKey = "SkinEUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranBanana,

        WingsPositionOffset = new Vector3(0.0f, 0.0125f, 0.0365f),

        UsingV2AnimationNames = true,
        HasGender = true
    };

    public static AGCharacterData Barbarian = new AGCharacterData()
    {
        Price = 50000,
        ID = 12,
        Name = "The Barbarian",
        PrefabName = "BarbarianGran",
        Description = "Get double coins for hitting punks!",
        UnlockKey = "SkinBarbarianUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranBarbarian,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// GetOrderedCharacters does not add this entry by name, so it can only appear there as some
    /// theme's CollectableCharacter; the same holds for Ali, Cupid, Golem, Harry, Roo, Carlos,
    /// Chad, Maria, Santa, Bones and Raj.
    /// </summary>
    public static AGCharacterData Jess_BrazilianGirl = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 33,
        Name = "Jess",
        PrefabName = "BrazilianGirl",
        Description = "Goal for glory!",
        UnlockKey = "SkinBrazilianGirlUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.BrazilianGirl,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.0523f, 0.013f, 0.0f),

        LinkedIAPData = AVInAppUnity.BrazilianGirlPurchase,

        HasGender = true
    };

    public static AGCharacterData Ali_CarpetMan = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        IsMonthlyCollectable = true,
        Price = 75000,
        ID = 35,
        Name = "Ali",
        PrefabName = "Carpet",
        Description = "Open says me!",
        UnlockKey = "SkinCarpetManUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.CarpetMan,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.0523f, 0.013f, 0.0f),

        LinkedIAPData = AVInAppUnity.CarpetManPurchase,

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// Added unconditionally by GetOrderedCharacters, between the Halloween and India theme slots.
    /// </summary>
    public static AGCharacterData Cricket = new AGCharacterData()
    {
        Price = 100000,
        ID = 26,
        Name = "Sachin",
        PrefabName = "Cricket",
        Description = "6x Score Multiplier",
        UnlockKey = "SkinCricketUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Cricket,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.04f, 0.04f, 0.0f),
        
        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Cupid = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,
        Price = 75000,
        ID = 17,
        Name = "Cupid",
        PrefabName = "Cupid",
        Description = "2x Coin Bonus for hitting Punks",
        UnlockKey = "SkinCupidUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Cupid,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.0333f, -0.0027f, 0.0f),

        LinkedIAPData = AVInAppUnity.Cupid7DaysPurchase,

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// Sets neither Price nor m_SaveType, so its price reads as 0 and its flag lives in
    /// PlayerPrefs.
    /// </summary>
    public static AGCharacterData Dino = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        ID = 5,
        Name = "Dino Gran",
        PrefabName = "DinoGran",
        Description = "Coin Multiplier powerups appear more often.",
        UnlockKey = "SkinFUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranDino,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),
        
        HasGender = true
    };

    /// <summary>
    /// One of only two entries with a shield offset. GetOrderedCharacters lists it only after it is
    /// unlocked.
    /// </summary>
    public static AGCharacterData EasterBunny = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 18,
        Name = "Easter Bunny",
        PrefabName = "EasterBunny",
        Description = "Increased Run Speed",
        UnlockKey = "SkinEasterBunnyUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.EasterBunny,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),
        ShieldPositionOffset = new Vector3(0.0f, 0.0f, 0.08f),

        LinkedIAPData = AVInAppUnity.Easter7DaysPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Rio_Footballer = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 19,
        Name = "Rio",
        PrefabName = "Footballer",
        Description = "3x coins for hitting punks!",
        UnlockKey = "SkinFootballerUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Footballer,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0, 0.01f, 0.044f),

        LinkedIAPData = AVInAppUnity.Football7DaysPurchase,

        HasGender = true,
        IsMale = true
    };
    
    public static AGCharacterData GingerbreadMan = new AGCharacterData()
    {
        Price = 75000,
        ID = 16,
        Name = "Gingerbread Man",
        PrefabName = "GingerbreadMan",
        Description = "Sprint appears more often.",
        UnlockKey = "SkinGingerbreadManUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Gingerbreadman,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.0209f, 0.0018f, 0.021f),
        WingsRotation = new Vector3(-1.7f, 61.31f, 270),
        UseWingRotationOverride = true,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Micky_Gokart = new AGCharacterData()
    {
        IsSpecial = true,
        Price = 75000,
        ID = 24,
        Name = "Micky",
        PrefabName = "GoKart",
        Description = "Go faster than the speed of light!",
        UnlockKey = "SkinGoKarterUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GoKarter,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// Because ResourcePathIdle is set, GetGameObject instantiates Costumes/Golem through Resources
    /// instead of calling MenuCostume.CreateCharacterObject.
    /// </summary>
    public static AGCharacterData Golem = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        IsMonthlyCollectable = true,
        UsingV2AnimationNames = true,
        Price = 75000,
        ID = 37,
        Name = "Golem",
        PrefabName = "Golem",
        Description = "Solid as a Rock!",
        UnlockKey = "SkinGolemUnlocked",
        ResourcePath = "Characters/Angry Gran/prefab_player_golem",
        ResourcePathIdle = "Costumes/Golem",
        CharacterEnum = GranRunCharacters.CharacterNames.Golem,
        m_SaveType = SaveType.BasicScramble,
        
        WingsPositionOffset = new Vector3(0.0196f, 0.0033f, -0.0007f),
        
        LinkedIAPData = AVInAppUnity.GolemPurchase,

        HasGender = true,
        IsMale = true
    };


    /// <summary>
    /// The only entry with IsFree, so IsUnlocked is true whatever its key holds. It sets no ID, so
    /// it is ID 0, and it sets no CharacterEnum, so it carries the enum default.
    /// GetOrderedCharacters places it first.
    /// </summary>
    public static AGCharacterData Gran = new AGCharacterData()
    {
        IsFree = true,
        Name = "Angry Gran",
        PrefabName = "DefaultGran",
        Description = "The classic chav buster is back in action!",
        UnlockKey = "SkinAUnlocked",

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true
    };

    public static AGCharacterData Harry_Guardian = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 32,
        Name = "Harry",
        PrefabName = "Guard",
        Description = "Helping to protect the crown jewels",
        UnlockKey = "SkinGuardUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Guardian,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.0523f, 0.013f, 0.0f),

        LinkedIAPData = AVInAppUnity.GuardPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Heart = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        IsMonthlyCollectable = true,
        Price = 75000,
        ID = 30,
        Name = "Heart",
        PrefabName = "Heart",
        Description = "He loves a good run",
        UnlockKey = "SkinHeartUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Heart,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        LinkedIAPData = AVInAppUnity.HeartPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Hippy = new AGCharacterData()
    {
        Price = 25000,
        ID = 3,
        Name = "Hippy Gran",
        PrefabName = "HippyGran",
        Description = "The invincibility powerup lasts 250 meters longer.",
        UnlockKey = "SkinDUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranHippy,

        WingsPositionOffset = new Vector3(0, 0.0125f, 0.0365f),

        UsingV2AnimationNames = true,
        HasGender = true
    };

    public static AGCharacterData Hotdog = new AGCharacterData()
    {
        IsSpecial = true,
        Price = 75000,
        ID = 23,
        Name = "Hotdog Hero",
        PrefabName = "Hotdog",
        Description = "Slip and slide further.",
        UnlockKey = "SkinHotDogUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.HotDogGuy,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true,
        IsMale = true
    };
    /// <summary>
    /// Its Description is String.Empty rather than null.
    /// </summary>
    public static AGCharacterData India = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 20,
        Name = "India",
        PrefabName = "India",
        Description = String.Empty,
        UnlockKey = "SkinIndiaUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.India,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        LinkedIAPData = AVInAppUnity.India7DaysPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Julia_JudoGirl = new AGCharacterData()
    {
        IsSpecial = true,
        Price = 75000,
        ID = 22,
        Name = "Julia",
        PrefabName = "Judo",
        Description = "Kick and chop your way to victory.",
        UnlockKey = "SkinJudoUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.JudoGirl,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true
    };

    public static AGCharacterData Roo_Kangoroo = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        IsMonthlyCollectable = true,
        UsingV2AnimationNames = true,
        Price = 75000,
        ID = 36,
        Name = "Roo",
        PrefabName = "Kangoroo",
        Description = "Packs a punch!",
        UnlockKey = "SkinKangorooUnlocked",
        ResourcePath = "Characters/Angry Gran/prefab_player_kangoroo",
        ResourcePathIdle = "Costumes/Kangoroo",
        CharacterEnum = GranRunCharacters.CharacterNames.Kangoroo,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.0523f, 0.013f, 0.0f),

        LinkedIAPData = AVInAppUnity.KangarooPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Carlos_Mexican = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        IsMonthlyCollectable = true,
        Price = 75000,
        ID = 31,
        Name = "Carlos",
        PrefabName = "Mexican",
        Description = "He really moustache!",
        UnlockKey = "SkinMexicanUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Mexican,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        LinkedIAPData = AVInAppUnity.MexicanPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Ninja = new AGCharacterData()
    {
        Price = 70000,
        ID = 10,
        Name = "Ninja Gran",
        PrefabName = "NinjaGran",
        Description = "Increases points for hitting punks by 25%!",
        UnlockKey = "SkinNinjaUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranNinja,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true
    };

    public static AGCharacterData Panda = new AGCharacterData()
    {
        Price = 50000,
        ID = 8,
        Name = "The Panda", 
        PrefabName = "PandaGran",
        Description = "Increases your multiplier by 5.",
        UnlockKey = "SkinHUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranPanda,

        WingsPositionOffset = new Vector3(0, -0.08f, -0.01f),
        ShieldPositionOffset = new Vector3(0, -0.01f, 0),

        UsingV2AnimationNames = true,
        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Penguin = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        ID = 6,
        Name = "Penguin Gran", 
        PrefabName = "PenguinGran",
        Description = "Magnet and Slow Time last 5 seconds longer.",
        UnlockKey = "SkinGUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranPenguin,

        WingsPositionOffset = new Vector3(0, -0.015f, 0.025f),

        HasGender = true
    };

    public static AGCharacterData Chad_RollerSkater = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        IsMonthlyCollectable = true,
        Price = 75000,
        ID = 34,
        Name = "Chad",
        PrefabName = "RollerBlade",
        Description = "Skate for the win!",
        UnlockKey = "SkinRollerskaterUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.RollerSkater,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.0523f, 0.013f, 0.0f),

        LinkedIAPData = AVInAppUnity.RollerBladerPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Maria_RussianGirl = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 29,
        Name = "Maria",
        PrefabName = "RussianGirl",
        Description = "You've got to see her!",
        UnlockKey = "SkinRussianGirlUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.RussiaGirl,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        LinkedIAPData = AVInAppUnity.RussianGirlPurchase,

        HasGender = true
    };

    public static AGCharacterData Santa = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,
        IsMobileExclusive = true,
        Price = 75000,
        ID = 28,
        Name = "Santa",
        PrefabName = "Santa",
        Description = "Ho ho ho!",
        UnlockKey = "SkinSantaUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Santa,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.028f, 0.034f, 0.0f),
        UseWingRotationOverride = true,
        WingsRotation = new Vector3(45, 90, 180),

        LinkedIAPData = AVInAppUnity.SantaPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData SkaterGirl = new AGCharacterData()
    {
        Price = 60000,
        ID = 9,
        Name = "Angry Grand-Daughter",
        PrefabName = "GirlGran",
        Description = "Magnet lasts 5 seconds longer.",
        UnlockKey = "SkinGirlUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranGirl,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true
    };

    public static AGCharacterData Bones_Skeleton = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,        
        IsMobileExclusive = true,
        Price = 75000,
        ID = 25,
        Name = "Bones",
        PrefabName = "Skeleton",
        Description = "Scare the punks!",
        UnlockKey = "SkinSkeletonUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Skeleton,
        m_SaveType = SaveType.BasicScramble,
        
        WingsPositionOffset = new Vector3(-0.05f, 0.05f, 0.0f),
        
        LinkedIAPData = AVInAppUnity.SkeletonPurchase,

        HasGender = true,
        IsMale = true
    };

    public static AGCharacterData Raj_Slumboy = new AGCharacterData()
    {
        IsSpecial = true,
        IsMonthlyCollectable = true,
        Price = 75000,
        ID = 27,
        Name = "Raj",
        PrefabName = "Slumboy",
        Description = "Dance your way to victory",
        UnlockKey = "SkinSlumboyUnlocked",
        ResourcePath = "Characters/Angry Gran/prefab_player_slumboy",
        ResourcePathIdle = "Costumes/Slumboy",
        CharacterEnum = GranRunCharacters.CharacterNames.Slumboy,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),
        
        LinkedIAPData = AVInAppUnity.RajSlumboyPurchase,

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// Sets no Price, so it is priced 0 while still using BasicScramble storage.
    /// GetOrderedCharacters lists it only once unlocked.
    /// </summary>
    public static AGCharacterData Snowman = new AGCharacterData()
    {
        IsSpecial = true,
        IsMobileExclusive = true,
        ID = 15,
        Name = "Mr Snowman", 
        PrefabName = "Snowman",
        Description = "Gives a chance to double every coin you pick up!",
        UnlockKey = "SkinSnowmanUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.Snowman,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),
        
        LinkedIAPData = AVInAppUnity.Xmas12DaysPurchase,

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// Uses BasicScramble storage and loads its menu model from Costumes/Superhero through
    /// Resources.
    /// </summary>
    public static AGCharacterData Superhero = new AGCharacterData()
    {
        Price = 100000,
        ID = 7, 
        Name = "Super Gran", 
        PrefabName = "Superhero",
        Description = "Double score from bashing punks.", 
        UnlockKey = "SkinSuperheroUnlocked",
        ResourcePath = "Characters/Angry Gran/prefab_player_superhero",
        ResourcePathIdle = "Costumes/Superhero",
        CharacterEnum = GranRunCharacters.CharacterNames.Superhero,
        m_SaveType = SaveType.BasicScramble,

        WingsPositionOffset = new Vector3(0.001f, -0.0647f, 0.0219f),

        HasGender = true
    };

    /// <summary>
    /// The leading commas are only layout; the initializer sets the same kind of fields as the
    /// others, including a wing rotation override.
    /// </summary>
    public static AGCharacterData CaptainCuddles = new AGCharacterData()
    {
        Price = 300000,
        ID = 13,
        Name = "Captain Cuddles",
        PrefabName = "CaptainCuddles",
        Description = "All powerups appear more often.",
        UnlockKey = "SkinCaptainCuddlesUnlocked"
        ,CharacterEnum = GranRunCharacters.CharacterNames.CaptainCuddles
        ,m_SaveType = SaveType.BasicScramble
        , WingsPositionOffset = new Vector3(-0.0036f, -0.001f, 0.022f)
        , UseWingRotationOverride = true
        , WingsRotation = new Vector3(0, 54, 270),

        HasGender = true,
        IsMale = true
    };

    /// <summary>
    /// ID 1; GetOrderedCharacters places it second, right after Gran.
    /// </summary>
    public static AGCharacterData Wonder = new AGCharacterData()
    {
        Price = 15000,
        ID = 1,
        Name = "Wonder Gran", 
        PrefabName = "WonderGran",
        Description = "Increases your score multiplier by 1.",
        UnlockKey = "SkinBUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranWonder,
        
        WingsPositionOffset = new Vector3(0, 0.025f, 0.03f),

        UsingV2AnimationNames = true,
        HasGender = true
    };

    /// <summary>
    /// Sets no PrefabName, Price or ResourcePathIdle, so GetGameObject would pass a null prefab
    /// name to MenuCostume.CreateCharacterObject. GetOrderedCharacters does not add it by name.
    /// </summary>
    public static AGCharacterData Xmas = new AGCharacterData()
    {
        IsPermaLocked = true,
        ID = 11, 
        Name = "Xmas Gran",
        Description = "Merry Christmas!",
        UnlockKey = "SkinXmasGranUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranXmas,
        
        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),
        
        HasGender = true
    };

    /// <summary>
    /// The last static field, so it is the last entry in StaticList and the last one a failing
    /// lookup checks.
    /// </summary>
    public static AGCharacterData Zombie = new AGCharacterData()
    {
        Price = 20000,
        ID = 2,
        Name = "Thriller Gran", 
        PrefabName = "ZombieGran",
        Description = "Increases your score multiplier by 2.",
        UnlockKey = "SkinCUnlocked",
        CharacterEnum = GranRunCharacters.CharacterNames.GranZombie,
        
        WingsPositionOffset = new Vector3(-0.043f, 0.045f, 0.0f),

        HasGender = true
    };

    /// <summary>
    /// Reads storage on every access and caches nothing. For example, Banana keeps Unsecure, so it
    /// calls PlayerPrefs.GetInt("SkinEUnlocked"), which returns 0 for a missing key, and stays
    /// locked until 1 is stored. Barbarian instead asks PlayerData.GetIntSecure with its own key.
    /// </summary>
    public bool IsUnlocked
    {
        get 
        {
            // Checked first so free entries never read storage.
            if ( this.IsFree ) { return true; }

            if (m_SaveType == SaveType.Unsecure)
            {
                return PlayerPrefs.GetInt(UnlockKey) == 1;
            }
            else
            {
                return PlayerData.GetIntSecure(UnlockKey) == 1;
            }
        }
    }

    /// <summary>
    /// Because the declared IDs are unique, at most one declared entry reports true at a time.
    /// </summary>
    public bool IsEquipped
    {
        get { return PlayerData.SkinSelected == this.ID; }
    }

    /// <summary>
    /// Unlock has to run first, because SetAsSelected returns without doing anything while
    /// IsUnlocked is still false.
    /// </summary>
    public void UnlockAndSelect()
    {
        this.Unlock();
        this.SetAsSelected();
    }

    /// <summary>
    /// Writes 1 under UnlockKey to the same store that IsUnlocked reads, so the two always agree.
    /// This method does not call PlayerData.SaveAll itself; SetAsSelected does.
    /// </summary>
    public void Unlock()
    {
        if (m_SaveType == SaveType.Unsecure)
        {
            PlayerPrefs.SetInt(UnlockKey, 1);
        }
        else
        {
            PlayerData.SetIntSecure(UnlockKey, 1);
        }
    }

    /// <summary>
    /// A locked entry leaves the current selection unchanged and reports nothing to the caller.
    /// Otherwise this ID becomes the selected skin and is persisted through PlayerData.SaveAll.
    /// Gran always passes the check through IsFree.
    /// </summary>
    public void SetAsSelected()
    {
        if (this.IsUnlocked == false) { return; }
        PlayerData.SkinSelected = this.ID;
        PlayerData.SaveAll();
    }

    /// <summary>
    /// Builds the menu model on the first call and returns the cached one afterwards. A repeat call
    /// before DestroyGameObject returns the same object without re-parenting or reactivating it.
    /// </summary>
    public GameObject GetGameObject()
    {
        if (GameObjectData == null)
        {
            // A null path and an empty path both take the MenuCostume branch.
            if (String.IsNullOrEmpty(ResourcePathIdle) == true)
            {
                GameObjectData = MenuCostume.CreateCharacterObject(PrefabName);
            }
            else
            {
                // The cast needs the path to load a GameObject prefab. If nothing loads,
                // Instantiate receives null and throws before any field is assigned.
                GameObjectData = (GameObject)GameObject.Instantiate( Resources.Load( ResourcePathIdle ) );
            }
            // Parents the model under the costume menu's CharacterParent, so MenuCostume's
            // instance must already exist when this runs.
            GameObjectData.transform.parent = MenuCostume.GetInstance().CharacterParent;
            // Works here because GameObjectData was just assigned, so the new model is made active
            // before being returned.
            ShowGameObject();
            // FindChild with a plain name looks only at direct children, so the model needs a
            // top-level child named charBoughtSprite that carries a UISprite.
            UnlockedSprite = GameObjectData.transform.FindChild("charBoughtSprite").GetComponent<UISprite>();
        }
        return GameObjectData;
    }
    /// <summary>
    /// Hands destruction to MenuCostume and clears the cache, so the next GetGameObject builds a
    /// new model. A second call does nothing.
    /// </summary>
    public void DestroyGameObject()
    {
        if (GameObjectData != null)
        {
            MenuCostume.DestroyCharacterObject( GameObjectData );
            GameObjectData = null;
        }
    }
    /// <summary>
    /// Does nothing until GetGameObject has built the model, and likewise after DestroyGameObject.
    /// </summary>
    public void ShowGameObject()
    {
        if (GameObjectData != null)
        {
            GameObjectData.SetActive(true);
        }
    }
    /// <summary>
    /// Like ShowGameObject, this is a no-op while no model exists. Hiding keeps the cached model,
    /// so GetGameObject returns it again still inactive.
    /// </summary>
    public void HideGameObject()
    {
        if (GameObjectData != null)
        {
            GameObjectData.SetActive(false);
        }
    }

    /// <summary>
    /// Scans StaticList in declaration order and returns the first entry with this enum value.
    /// Unlike the ID and name lookups it throws instead of returning null, so callers must pass a
    /// type that some entry carries.
    /// </summary>
    public static AGCharacterData GetDataForType (GranRunCharacters.CharacterNames type)
    {
        foreach (AGCharacterData characterData in StaticList)
        {
            if (characterData.CharacterEnum != type) continue;
            return characterData;
        }
        throw new System.Exception("AGCharacterData.GetDataForType Exception: " + type);
    }
    
    /// <summary>
    /// Returns null for an unknown ID. For example, GetDataForID(0) yields Gran and
    /// GetDataForID(37) yields Golem, because each declared ID appears once.
    /// </summary>
    public static AGCharacterData GetDataForID (int ID)
    {
        foreach (AGCharacterData characterData in StaticList)
        {
            if (characterData.ID != ID) continue;
            return characterData;
        }
        return null;
    }
    
    /// <summary>
    /// Compares display names, not PrefabName: "Angry Gran" finds Gran, while "DefaultGran" returns
    /// null.
    /// </summary>
    public static AGCharacterData GetDataForName (string name)
    {
        foreach (AGCharacterData characterData in StaticList)
        {
            if (characterData.Name != name) continue;
            return characterData;
        }
        return null;
    }
    
    /// <summary>
    /// Returns -1 when no entry matches, which callers can tell apart from the price of 0 held by
    /// entries such as Dino or Penguin.
    /// </summary>
    public static int GetPriceForType (GranRunCharacters.CharacterNames type)
    {
        foreach (AGCharacterData characterData in StaticList)
        {
            if (characterData.CharacterEnum != type) continue;
            return characterData.Price;
        }
        return -1;
    }

    /// <summary>
    /// Returns false both for a non-special entry and for a type no entry carries, so the two cases
    /// look the same to the caller.
    /// </summary>
    public static bool GetIsSpecialCostume(GranRunCharacters.CharacterNames type)
    {
        foreach (AGCharacterData characterData in StaticList)
        {
            if (characterData.CharacterEnum != type) continue;
            return characterData.IsSpecial;
        }
        return false;
    }

	/// <summary>
	/// Builds a new array on each call in a fixed display order. Twenty entries are always added
	/// and five only once unlocked. Twelve theme slots each add the theme's collectable when that
	/// theme is current or when the collectable is unlocked. For example, with nothing conditional
	/// unlocked and AGTheme.CurrentTheme set to Russia, the result holds the 20 fixed entries plus
	/// Russia's collectable, 21 in all.
	/// </summary>
	public static AGCharacterData[] GetOrderedCharacters ()
	{
		List<AGCharacterData> currentCharacters = new List<AGCharacterData>();

		currentCharacters.Add (Gran);
		currentCharacters.Add (Wonder);
		currentCharacters.Add (Zombie);
		currentCharacters.Add (Hippy);
		currentCharacters.Add (Banana);
		currentCharacters.Add (Dino);			
		currentCharacters.Add (Penguin);			
		currentCharacters.Add (Superhero);			
		currentCharacters.Add (Panda);			
		currentCharacters.Add (SkaterGirl);			
		currentCharacters.Add (Ninja);			
		currentCharacters.Add (Barbarian);			
		currentCharacters.Add (CaptainCuddles);			
		currentCharacters.Add (ArabPrince);			
        // A locked Snowman is simply left out, so GingerbreadMan moves up next to ArabPrince and
        // no gap is left.
        AddIfUnlocked(currentCharacters, Snowman);
		currentCharacters.Add (GingerbreadMan);			
        // Theme slots sit at fixed positions among the fixed entries, so a theme's collectable
        // always appears in the same relative place.
        AddMonthlyCharacter(currentCharacters, AGTheme.Paris);
        AddIfUnlocked(currentCharacters, EasterBunny);			
        AddIfUnlocked(currentCharacters, Rio_Footballer);	        		
        AddIfUnlocked(currentCharacters, India);
		currentCharacters.Add (Rozz_Alien);			
		currentCharacters.Add (Julia_JudoGirl);			
		currentCharacters.Add (Hotdog);			
		currentCharacters.Add (Micky_Gokart);			
        AddMonthlyCharacter(currentCharacters, AGTheme.Halloween);
		currentCharacters.Add (Cricket);			
        AddMonthlyCharacter(currentCharacters, AGTheme.India);
        AddMonthlyCharacter(currentCharacters, AGTheme.Xmas);
        AddMonthlyCharacter(currentCharacters, AGTheme.Russia);
        AddIfUnlocked(currentCharacters, Heart);			
        AddMonthlyCharacter(currentCharacters, AGTheme.Mexico);			
        AddMonthlyCharacter(currentCharacters, AGTheme.London);
        AddMonthlyCharacter(currentCharacters, AGTheme.Brazil);			
        AddMonthlyCharacter(currentCharacters, AGTheme.Miami);			
        AddMonthlyCharacter(currentCharacters, AGTheme.Turkey);			
        AddMonthlyCharacter(currentCharacters, AGTheme.Australia);			
        AddMonthlyCharacter(currentCharacters, AGTheme.Japan);			
					
		return currentCharacters.ToArray();
	}

    /// <summary>
    /// The current theme's collectable is listed even while it is locked. A collectable whose theme
    /// is not current goes through AddIfUnlocked instead.
    /// </summary>
    private static void AddMonthlyCharacter(List<AGCharacterData> currentCharacters, AGTheme characterTheme)
    {
        if ( AGTheme.CurrentTheme != characterTheme )
        {
            AddIfUnlocked(currentCharacters, characterTheme.CollectableCharacter);
        }
        else
        {
            currentCharacters.Add(characterTheme.CollectableCharacter);
        }
    }
    

    /// <summary>
    /// Reads IsUnlocked, so for BasicScramble entries every call queries PlayerData's secure store.
    /// </summary>
    private static void AddIfUnlocked(List<AGCharacterData> currentCharacters, AGCharacterData chrData)
    {
        if (chrData.IsUnlocked == false) return;
		currentCharacters.Add(chrData);
    }
}
