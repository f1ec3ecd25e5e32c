using UnityEngine;
public class read_date : MonoBehaviour
{
    /// <summary>
    /// The ad calls of the main menu are made only while this is set.
    /// </summary>
    public static bool dev_release = true;
}
