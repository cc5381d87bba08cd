/// <summary>
/// Holds the save key name for the video gem reward time as a constant.
/// </summary>
public static class AGRSaveKey
{
	public const string VideoGemRewardTime = "VideoGemRewardTime";
}
