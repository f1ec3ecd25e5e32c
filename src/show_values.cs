/*
 * Shows one saved count on a UI Text, chosen by type, and rereads PlayerPrefs in Start and on each
 * enable so the label is current whenever it appears.
 */
using UnityEngine;
using UnityEngine.UI;
public class show_values : MonoBehaviour
{


    int coins_count;
    int medic;
    int airstrike;
    public value_type type;

    public Text text;
    int total_stars;
    /// <summary>
    /// type is set in the inspector and picks the branch in show; a value no branch matches logs a
    /// message instead.
    /// </summary>
    public enum value_type
    {
        coins,
        stars,
        medic,
        airstrike
    }
    /// <summary>
    /// These cached values are replaced by show, which rereads the prefs before it displays
    /// anything.
    /// </summary>
    void Awake()
    {
        coins_count = PlayerPrefs.GetInt("total_coins");
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        medic = PlayerPrefs.GetInt("medic_pack_count");
    }
    void Start()
    {
        show();


    }

    void Update()
    {

    }

    void OnEnable()
    {
        show();
    }

    public void show()
    {

        if (type == value_type.coins)
        {
            coins_count = PlayerPrefs.GetInt("total_coins");
            text.text = coins_count.ToString();

        }
        else if (type == value_type.airstrike)
        {
            airstrike = PlayerPrefs.GetInt("air_strike_count");
            text.text = airstrike.ToString();

        }
        else if (type == value_type.medic)
        {
            medic = PlayerPrefs.GetInt("medic_pack_count");
            text.text = medic.ToString();

        }
        else if (type == value_type.stars)
        {
            // total_stars is never assigned, so stars always show 0.
            text.text = total_stars.ToString();

        }    
        else
        {
            Debug.Log("select your type");
        }
    }
    public void show_all_values()
    {
        // All three counts are written to the same label in turn, so after this call the label
        // shows the coin total whatever type is set.
        medic = PlayerPrefs.GetInt("medic_pack_count");
        text.text = medic.ToString();
        airstrike = PlayerPrefs.GetInt("air_strike_count");
        text.text = airstrike.ToString();
        coins_count = PlayerPrefs.GetInt("total_coins");
        text.text = coins_count.ToString();
    }
}
