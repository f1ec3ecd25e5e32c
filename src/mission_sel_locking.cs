/*
 * Unlocks mission buttons from the saved level count, with each full block of levels_in_mission
 * levels opening one more mission: with 30 per mission and 35 unlocked, missions 0 and 1 are open
 * and mission 2 is locked.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour
{

    public GameObject[] mission_locked;
    public GameObject[] mission_unlocked;
     int levels_unlocked=1;
    /// <summary>
    /// Static, so main_menu_1 and level_selection_locking use the same block size for their
    /// numbering.
    /// </summary>
    public static int levels_in_mission=30;
	void OnEnable()
    {
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        int missions_unlocked = levels_unlocked / levels_in_mission;
        for (int i = 0; i < 3; i++)
        {
            if (i <= missions_unlocked)
            {
                mission_unlocked[i].SetActive(true);
                mission_locked[i].SetActive(false);
            }
            else
            {
                mission_unlocked[i].SetActive(false);
                mission_locked[i].SetActive(true);
            }

            Camera.main.SendMessage("Click");

        }
    }
}
