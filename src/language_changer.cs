/*
 * Holds the chosen language index in one static field.
 */
using UnityEngine;
public class language_changer : MonoBehaviour
{
    public static int language_number;
}
