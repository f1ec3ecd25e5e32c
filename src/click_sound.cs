using UnityEngine;
public class click_sound : MonoBehaviour
{
    /// <summary>
    /// Sent to the main camera by every button; "yes" under "Audio" is the muted state.
    /// </summary>
    public void Click()
    {
        if (PlayerPrefs.GetString("Audio") != "yes")
            GetComponent<AudioSource>().Play();
    }
}
