using UnityEngine;
public class MouseLook : MonoBehaviour
{
    /// <summary>
    /// The look scale, from 0.1 to 2, set by the sensitivity slider.
    /// </summary>
    public static float sensitivity;
}
