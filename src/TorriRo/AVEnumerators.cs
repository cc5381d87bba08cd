/// <summary>
/// Defines the types of AG Events.
/// </summary>
public enum AGEventType
{
	/// <summary>
	/// Character multiplier is weighted to an offset.
	/// </summary>
	CharacterMultiplierOffset,
	/// <summary>
	/// Double chance of obtaining a character token.
	/// </summary>
	DoubleGachaCharacterTokens,
	/// <summary>
	/// Jackpot chance increase.
	/// </summary>
	JackpotChanceIncrease,
	/// <summary>
	/// Players are able to purchase previous characters.
	/// </summary>
	PastCharacterPurchase,
	/// <summary>
	/// Increase the chance of obtaining a gacha token.
	/// </summary>
	IncreaseGachaTokenChance,
	/// <summary>
	/// IAP Sale event.
	/// </summary>
	IAPSale,
}
/// <summary>
/// Ad placements; MainMenu is 0 and is therefore the default value of an unset field.
/// </summary>
public enum AVAdLocation 
{
	MainMenu,
	LevelEnd,
}
public enum AVMsgBoxResponse
{
	YES,
	NO,
    OK,
}

public enum AVMsgBoxType
{
	YES_NO,
    OK,
}
/// <summary>
/// Members take sequential values from 0, so West is 2, South 3 and None 6; NorthSouth and EastWest
/// are members of their own rather than combinable flags.
/// </summary>
public enum enCellDir{
	North,
	East,
	West,
	South,
	NorthSouth,
	EastWest,
	None
}
/// <summary>
/// CurrentPack is the only member and has value 0, so every default enCellTheme, such as an unset
/// CellProperties.Theme, is CurrentPack.
/// </summary>
public enum enCellTheme{
	CurrentPack,
}

/// <summary>
/// Values run from Run = 0 to TransitionEnd = 14; inserting a member shifts every later value and
/// changes the meaning of any stored integers.
/// </summary>
public enum enCellType{
	Run,
	NonJump,
	JumpGap,
	JumpObstacle,
	DuckObstacle,
	LedgeLeft,
	LedgeRight,
	DuckJump,
	ChavBash,
	Corner,
	CornerLeft,
	CornerRight,
	TransitionStart,
	TransitionMid,
	TransitionEnd,
}
public enum EnumButtonPosition
{
    LEFT,
    MIDDLE,
    RIGHT,
	TOP_LEFT,
	TOP_RIGHT,
	BOTTOM_LEFT,
	BOTTOM_RIGHT,
}
/// <summary>
/// MainMenu is 0 and Playing is 6, in declaration order.
/// </summary>
public enum GameState
{
    MainMenu,
    MenuStatistics,
    MenuOptions,   
    MenuStore,
	MenuCharacterSelect,
	MenuMoreCoins,
    Playing,
    Pause,
    Death,
}

/// <summary>
/// Values run from CollectCoins = 0 to GainPointsInSingleRun = 26, in declaration order.
/// </summary>
public enum MissionType
{
    CollectCoins,   
    RunDistance,
    GainPoints,
    Jumps,
    DoubleJumps,
    HitChavs,
    Resurrections,
    ResurrectionsWithoutUse,  
    Slides,
    SpendCoins,
    Powerups,
    PowerupSlowTime,
    PowerupSprint,
    PowerupCoinMultiplier,
    PowerupInvincibility,
    PowerupMagnet,
    CompleteDailyTask,
	RunDistanceAsOtherCharacter,	
	MissChavs,
	PlayGame,
	JumpObstacle,
	DuckObstacle,
	Die,
	BeatFriend,
	Boost,
	PickupWithMagnet,
	GainPointsInSingleRun,
}

namespace TorriRo
{
	public enum ScaleType
	{
		Width,
		Height,
		Both,
		NoScale,
	}
	public enum VideoAdapterType
	{
		AdColony, 
		UnityAds,
	}
}

public enum PlayerDeathReason
{
	Obstacle,
	QuitToMainMenu,
}

/// <summary>
/// The power up types.
/// </summary>
public enum PowerUpType
{
    SlowTime,
    CoinMultiplier,
    Sprint,
    Invincibility,
    Magnet,
	TripleValue,
	DailyTaskLetter,
	MysteryBoxToken,
	CollectablesCharacter,
}

public enum CoinDestroyReason{
	DEFAULT,
	RECYCLING_TILE,
	PLAYER_PICKUP,
	DELETE_ALL
}

/// <summary>
/// Has the same member names and order as TorriRo.ScaleType, so a cast between the two keeps the
/// meaning, but they are distinct types.
/// </summary>
public enum AVScaleType
{
	Width,
	Height,
	Both,
	NoScale,
}
namespace NativeDialogModes
{
	public enum eModes
	{
		WEBVIEW_DIALOG_MODE = 0,
		FAST_APP_SWITCH_SHARE_DIALOG = 1
	}
}
