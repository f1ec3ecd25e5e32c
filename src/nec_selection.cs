/*
 * A coin pack purchase panel. It fills each pack's coin and price labels from parallel inspector
 * arrays. Each buy button forwards a numbered pack request to the object tagged "ads_obj", first
 * handing it this panel's GameObject through get_callback_gameobject. ok_pressed closes the panel
 * and also hides adv_panel when the main menu is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class nec_selection : MonoBehaviour
{
    public GameObject adv_panel;
    GameObject prev_panel;
    public GameObject main_menu_panel;
    GameObject ads_obj;
    public int[] coins_count;
    public string[] buy_prices;
    public Text[] pack_coins_text_fields;
    public Text[] pack_price_text_fields;

    public static int pack_one_coins;

    /// <summary>
    /// assign_values runs in both Awake and Start; Start then repeats the ads_obj lookup, which can
    /// come up empty in Awake if the tagged object is not active yet.
    /// </summary>
    void Start()
    {
        assign_values();
        ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
    }

    void Awake()
    {
        
        assign_values();

    }



    public void ok_pressed()
    {


        // adv_panel is hidden only when the main menu panel is active behind this panel.
        if (main_menu_panel != null && main_menu_panel.activeInHierarchy && adv_panel != null)
        {
            adv_panel.SetActive(false);
        }
        gameObject.SetActive(false);

    }

    public void set_prev_panel(GameObject setter_obj)
    {
        prev_panel = setter_obj;
    }

    public void buy_coins_pack_one()
    {
        Debug.Log("pack one");
        // Every buy method repeats the ads_obj lookup when it is still null, and sends the
        // callback object before the purchase message so ads_obj already has it when the purchase
        // starts.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_1");
        }
    }
    /// <summary>
    /// Packs two to six repeat the pattern of pack one and differ only in the buy_cash_pack message
    /// number.
    /// </summary>
    public void buy_coins_pack_two()
    {
        Debug.Log("pack two");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_2");
        }
    }
    public void buy_coins_pack_three()
    {
        Debug.Log("pack three");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_3");
        }
    }

    public void buy_coins_pack_fourth()
    {
        Debug.Log("pack fourth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_4");
        }
    }

    public void buy_coins_pack_fifth()
    {
        Debug.Log("pack fifth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_5");
        }
    }
    public void buy_coins_pack_sixth()
    {
        Debug.Log("pack sixth");
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("get_callback_gameobject", gameObject);
            ads_obj.SendMessage("buy_cash_pack_6");
        }
    }
    public void assign_values()
    {
        // The label arrays set the loop lengths, so coins_count and buy_prices need at least as
        // many entries as their text-field arrays; index i in each array describes the same pack.
        for (int i = 0; i < pack_coins_text_fields.Length; i++)
        {
            pack_coins_text_fields[i].text = coins_count[i].ToString();
        }
        for (int i = 0; i < pack_price_text_fields.Length; i++)
        {
            pack_price_text_fields[i].text = buy_prices[i];
        }

        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
    }

}
