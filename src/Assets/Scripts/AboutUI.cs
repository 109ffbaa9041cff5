/// <summary>
/// The game's links: its store pages (Android, iOS, macOS, in that order) and its fan page.
/// </summary>
public static class AboutUI
{
    public static string[] rateLink =
    {
        "https://play.google.com/store/apps/details?id=com.dorrinex.archer",
        "https://apps.apple.com/search?term=dorrinex%20archer",
        "macappstore://apps.apple.com/search?term=dorrinex%20archer"
    };

    public static string fanPage = "https://www.facebook.com/dorrinex";
}
