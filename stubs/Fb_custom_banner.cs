// Stand-in for the ad and billing object on ads_obj: there is no ad network or store here. Each
// message prints what was asked; every purchase answers unpaid and changes no stored value.
using UnityEngine;
public class Fb_custom_banner : MonoBehaviour
{
    // No ad network here, so the custom banner never loads.
    public bool is_loaded_fb_custom_banner = false;

    public void show_fb_custom_banner() => Debug.Log("ads: show custom banner");
    public void dispose_custom_banner() => Debug.Log("ads: dispose custom banner");
    public void show_interstitial() => Debug.Log("ads: show interstitial");
    public void show_developer_ad() => Debug.Log("ads: show developer ad");
    public void get_callback_gameobject(GameObject callback) => Debug.Log("billing: result goes to " + callback.name);
    public void buy_remove_ads() => unpaid("remove_ads");
    public void buy_cash_pack_1() => unpaid("cash_pack_1");
    public void buy_cash_pack_2() => unpaid("cash_pack_2");
    public void buy_cash_pack_3() => unpaid("cash_pack_3");
    public void buy_cash_pack_4() => unpaid("cash_pack_4");
    public void buy_cash_pack_5() => unpaid("cash_pack_5");
    public void buy_cash_pack_6() => unpaid("cash_pack_6");

    void unpaid(string product) => Debug.Log("billing: " + product + " not paid");
}
