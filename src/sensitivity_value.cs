/*
 * Keeps look sensitivity in step between the slider and PlayerPrefs: the stored value is twice the
 * slider value, clamped to 0.1–2, and becomes MouseLook.sensitivity. For example, slider 0.75
 * stores 1.5, and slider 0.02 stores 0.1 and moves the slider back to 0.05.
 */
using UnityEngine;
using UnityEngine.UI;
public class sensitivity_value : MonoBehaviour
{
    public Slider sen_slider;

    private void OnEnable()
    {
        set_value();
    }

    void Start()
    {
        set_value();
    }

    public void on_slider_change()
    {
        float new_value = sen_slider.value * 2;
        new_value = Mathf.Clamp(new_value, 0.1f, 2);
        PlayerPrefs.SetFloat("sen_value", new_value);

        set_value();
    }

    public void set_value()
    {
        float sen_val;
        if (!PlayerPrefs.HasKey("sen_value"))
        {
            PlayerPrefs.SetFloat("sen_value", 1);
            // On the first run the stored 1 corresponds to slider position 0.5.
            sen_val = 0.5f;

        }
        else
        {
            sen_val = PlayerPrefs.GetFloat("sen_value");
            sen_val = sen_val / 2;
        }

        sen_slider.value = sen_val;
        MouseLook.sensitivity = sen_val*2;
    }
}
