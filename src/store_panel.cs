using UnityEngine;
public class store_panel : MonoBehaviour
{
    /// <summary>
    /// The panel the store was opened over, to go back to.
    /// </summary>
    public GameObject prev_panel;

    public void prev_panel_rec(GameObject panel)
    {
        prev_panel = panel;
    }
}
