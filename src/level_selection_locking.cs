/*
 * Shows, for the mission picked in the main menu, which of its levels are open: it reads the saved
 * count of unlocked levels, works out how many belong to this mission, and switches each level's
 * unlocked and locked object to match.
 */
using UnityEngine;

public class level_selection_locking : MonoBehaviour
{
    int mission_selected;
    public GameObject[] unlocked_levels;
    public GameObject[] locked_levels;
    int levels_unlocked=1;

    
	

    void OnEnable()
    {
        levels_unlocked=PlayerPrefs.GetInt("levels_unlocked");
       
        	mission_selected=main_menu_1.mission_no;
	        int mission_levels_unlocked;



	        // With 30 levels per mission and 35 unlocked, mission 1 gets 35 % 30 = 5 open levels,
	        // an earlier mission gets all of its levels, and a later one gets none.
	        if(levels_unlocked/mission_sel_locking.levels_in_mission==mission_selected)  
	        {
	            mission_levels_unlocked=levels_unlocked%mission_sel_locking.levels_in_mission;
	        }
	        else if(levels_unlocked/mission_sel_locking.levels_in_mission<mission_selected)
	        {
	            mission_levels_unlocked=0;

	        }
	        else
	            mission_levels_unlocked=levels_unlocked;


	        // The index runs from 1 to levels_in_mission, so both arrays need that many slots plus
	        // one; slot 0 is never touched.
	        for(int i=1;i<=mission_sel_locking.levels_in_mission;i++)
	        {
	            if(i<=mission_levels_unlocked)
	                unlocked_levels[i].SetActive(true);
	            else
	                unlocked_levels[i].SetActive(false);              

	            if(i>mission_levels_unlocked)
	                locked_levels[i].SetActive(true);
	            else
	                locked_levels[i].SetActive(false);              
	            
	        }

             Camera.main.SendMessage("Click");
        }
	
	
}
