/// <summary>
/// The app's store and sharing settings; placeholder values.
/// </summary>
public static class GlobalAppInfoData {
	public static bool IsAmazon = false;
	public static string AmazonAppID = "B000000000";
	public static string BundleIdentifier = "com.example.gameboards";
	public static string GameName = "Gameboards";
	public static string OneLink = "https://example.com/gameboards";
}
