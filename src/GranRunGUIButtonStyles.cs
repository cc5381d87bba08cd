/*
 * Groups the GUIStyle of each button into one serializable set that Unity stores together, from
 * which a single style can be handed to, for example, a GUIButtonControl constructor; the class
 * has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class GranRunGUIButtonStyles {
    public GUIStyle FreeCoins;
    public GUIStyle FacebookIcon;
    public GUIStyle Facebook250Icon;
    public GUIStyle TwitterIcon;
    public GUIStyle Twitter250Icon;
    public GUIStyle Restore;
    public GUIStyle GameCenterIcon;
    public GUIStyle RunAgain;
    public GUIStyle UnlockCostume;
    public GUIStyle Store;
    public GUIStyle Home;
    public GUIStyle Play;
    public GUIStyle MoreCoins;
    public GUIStyle Settings;
    public GUIStyle Achievements;
    public GUIStyle MoreCoinsBack;
    public GUIStyle MoreGames;
    /// <summary>
    /// Platform-specific styles are separate fields; nothing here chooses between them.
    /// </summary>
    public GUIStyle AndroidOne;
    public GUIStyle AndroidTwo;
    public GUIStyle IOSOne;
    public GUIStyle IOSTwo;
    public GUIStyle MoreCoinsBronze;
    public GUIStyle MoreCoinsSilver;
    public GUIStyle MoreCoinsGold;
    public GUIStyle MoreCoinsGoldLarge;
    public GUIStyle MoreCoinsDiamond;
    public GUIStyle StyleStoreAndroid;
    public GUIStyle StylePlayAgainAndroid;
    public GUIStyle StyleUnlockCostumeAndroid;
}
