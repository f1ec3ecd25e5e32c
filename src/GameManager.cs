using UnityEngine;
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The level to play, numbered across missions.
    /// </summary>
    public static int level_no;
}
