using UnityEngine;
using UnityEngine.UI;
public class purchase_meta : MonoBehaviour
{
    /// <summary>
    /// The label is optional; when it is null the price is not shown.
    /// </summary>
    public Text text_label;

    //Put all the number of items that need to be bought
    public int number_of_items;
    /// <summary>
    /// The price is shown as a plain whole number, with no currency.
    /// </summary>
    public int price;
    void Start()
    {
		if(text_label!=null)
        text_label.text = price.ToString();
    }

}
