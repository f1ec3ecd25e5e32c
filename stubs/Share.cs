// Stand-in for the native share sheet: there is none here, so share_game prints what it would share.
using UnityEngine;
public class Share : MonoBehaviour
{
    public void share_game() => Debug.Log("share: " + links.rate_us_link);
}
