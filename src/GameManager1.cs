using UnityEngine;
public class GameManager1 : MonoBehaviour
{
    /// <summary>
    /// Set on return from a game so the main menu opens on level selection.
    /// </summary>
    public static bool make_weapon_selection;
    public static bool isMusicMute;
    public static bool isSoundMute;
}
