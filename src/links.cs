using UnityEngine;
public class links : MonoBehaviour
{
    // Placeholder addresses: the real ones are not in these files.
    public static string rate_us_link = "https://example.com/rate_us";
    public static string more_games_link = "https://example.com/more_games";
    public static string more_games_link1 = "https://example.com/more_games1";
    public static string privacy_link = "https://example.com/privacy";
    public static string fb_link = "https://example.com/facebook";
}
