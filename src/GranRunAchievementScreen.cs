/*
 * Holds the controls, styles and textures of an achievement screen as public fields, with no
 * behaviour of its own. System.Serializable lets Unity save these fields and show them in the
 * inspector when this class is a field of a serialized object.
 */
using UnityEngine;

[System.Serializable]
public class GranRunAchievementScreen {
    public GUITextureControl TextureControlTitle;

    public GUILabelControl LabelMultiplier;
    public GUILabelControl LabelCoins;
    public GUILabelControl LabelBestScore;
    public GUILabelControl LabelMostCoins;
    public GUILabelControl LabelFarthestDistance;
    public GUILabelControl LabelTotalCoins;
    public GUILabelControl LabelTotalDistance;

    public GUIStyle StyleAchievementTitleText;
    public GUIStyle StyleAchievementDescriptionText;
    public GUIStyle StyleAchievementStatText;
    public SmartTexture2D TextureAchievementOff;
    public SmartTexture2D TextureAchievementOn;
    public SmartTexture2D TextureTitle;
    public SmartTexture2D TextureMultiplier;
    public SmartTexture2D TextureCoins;
    public SmartTexture2D TextureBestScore;
    public SmartTexture2D TextureMostCoins;
    public SmartTexture2D TextureFarthestDistance;
    public SmartTexture2D TextureTotalCoins;
    public SmartTexture2D TextureTotalDistance;
    public SmartTexture2D TextureDivider;
	public GUIScrollViewControl RectAchievements;
	public GUITextureControl[] AchievementIcons;
	public GUIButtonControl GameCenter;
}
