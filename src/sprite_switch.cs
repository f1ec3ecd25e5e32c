using UnityEngine;
using UnityEngine.UI;
public class sprite_switch : MonoBehaviour
{

    public Sprite image_1;
    public Sprite image_2;
    Image image_com;
    SpriteRenderer spriteRenderer;
    /// <summary>
    /// Both checks write the same Image, so the Audio setting decides the sprite at start.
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
        if (PlayerPrefs.GetString("Audio") == "yes")
        {
            image_com.sprite = image_2;
        }
        else
        {
            image_com.sprite = image_1;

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
