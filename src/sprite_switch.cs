using UnityEngine;
using UnityEngine.UI;
public class sprite_switch : MonoBehaviour
{

    public Sprite image_1;
    public Sprite image_2;
    /// <summary>
    /// Set on the sound button, so Start shows the Audio setting there and the Music setting on the
    /// music button.
    /// </summary>
    public bool is_sound_button;
    Image image_com;
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// The Music check sets the sprite, and on the sound button the Audio check replaces it.
    /// </summary>
    void Start()
    {
        image_com = gameObject.GetComponent<Image>();
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            // image_2 stands for "yes", which is the muted state.
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
        if (is_sound_button)
        {
            if (PlayerPrefs.GetString("Audio") == "yes")
            {
                image_com.sprite = image_2;
            }
            else
            {
                image_com.sprite = image_1;

            }
        }


    }
    /// <summary>
    /// This is sent by music_clicked after the new value is saved.
    /// </summary>
    public void sprite_swap()
    {
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }

    /// <summary>
    /// This is sent by sound_clicked after the new value is saved.
    /// </summary>
    public void sprite_swap2()
    {
        if (PlayerPrefs.GetString("Audio") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;
        }
    }
}
