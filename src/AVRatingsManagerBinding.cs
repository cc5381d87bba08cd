/// <summary>
/// Static native rating call for iOS; AskToRate takes the app name and has an empty body.
/// </summary>
public class AVRatingsManagerBinding {
	
	public static void AskToRate(string appName)
	{
	}

}
