/// <summary>
/// Store address of this game, used by the rate buttons.
/// </summary>
public class StaticWord {
	public static string androidMarket = "market://details?id=YOUR_ANDROID_PACKAGE_ID";
}
