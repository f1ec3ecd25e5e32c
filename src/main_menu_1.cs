/*
 * Drives the menu's panel flow (language choice on first run, main menu, settings, mission and
 * level selection, weapon selection, store and share) by switching panels on and off from button
 * handlers. Saved state lives in PlayerPrefs: Awake seeds defaults, Start reads the mute flags and
 * the unlocked level count, and the settings handlers write them back. mission_no is static so the
 * level selection panel can read it on enable, and level_btn_pressed turns the chosen level into a
 * global number for GameManager. Ads are requested by messages to the object tagged "ads_obj", and
 * each request is skipped when that object is absent.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using UnityEngine.UI;
public class main_menu_1 : MonoBehaviour
{
  /// <summary>
  /// Set by mission_btn_pressed and read both by the level selection panel's OnEnable and by
  /// level_btn_pressed.
  /// </summary>
  public static int mission_no = 0;

    /// <summary>
    /// When true, check_for_native leaves the native banner alone whatever country is stored.
    /// </summary>
    public static bool ignore_country;
    /// <summary>
    /// Local copies of the mute settings that music_clicked and sound_clicked flip.
    /// </summary>
    bool isMusicMute;
    bool isSoundMute;
    public GameObject nec_panel;
	public GameObject mstore;
	public GameObject header_store;


    public GameObject level_selection_panel;
    public GameObject setting_menu_panel;
    public GameObject main_menu_panel;
    public GameObject mission_selection_panel;
    public GameObject Weapon_Selection;
    public GameObject rate_us_panel;
	public GameObject adv_panel;
    public GameObject languages_panel;
    public GameObject share_panel;

	int level_no;

    GameObject ads_obj;
    bool first_time;
	int levels_unlocked=1;
	public GameObject env_obj;
    public GameObject native_banner;
    /// <summary>
    /// Defaults are seeded in Awake, which runs before Start on this object, so the reads in Start
    /// find them.
    /// </summary>
    void Awake()
    {
        set_player_prefs();
    }
    void Start()
    {
        Show_Banner();
        // The "first_time" key is written on the first pass, so the language panel opens only on
        // the very first launch; first_time then also keeps adv_panel closed for that run.
        if (!PlayerPrefs.HasKey("first_time"))
        {
            PlayerPrefs.SetInt("first_time", 1);
            languages_panel.SetActive(true);
            first_time = true;
        }
        else
        {
            main_menu_panel.SetActive(true);
        }
        // "yes" in these prefs means muted; a missing key reads as an empty string and so counts
        // as not muted.
        if (PlayerPrefs.GetString("Music") == "yes")
        {
            isMusicMute = true;

        }
        else
        {
            isMusicMute = false;

        }

        if (PlayerPrefs.GetString("Audio") == "yes")
        {
            isSoundMute = true;

        }
        else
        {
            isSoundMute = false;

        }

        // Makes sure level 1 is open, since PlayerPrefs.GetInt returns 0 for a missing key.
        if (!PlayerPrefs.HasKey("levels_unlocked"))
        {
            PlayerPrefs.SetInt("levels_unlocked", 1);
        }
        levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");
        // When this flag is set, the menu opens straight on level selection instead of the main
        // menu; it is cleared here so the next menu load opens normally.
        if (GameManager1.make_weapon_selection)
        {
            GameManager1.make_weapon_selection = false;
            main_menu_panel.SetActive(false);
           

            if (read_date.dev_release)
            {
                show_ads();
            }
            level_selection_panel.SetActive(true);  
        }
        else
        {
            if (!first_time)
                adv_panel.SetActive(true);
        }
        // FindGameObjectWithTag returns null when no active object has the tag; ads_obj then stays
        // null, and the ad calls below check for that.
        if (GameObject.FindGameObjectWithTag("ads_obj") != null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
		
		if(env_obj!=null)
		{
			env_obj.SetActive(true);
		}
		else
		{
			Debug.Log("main_menu env_obj is missing");
		}

        // Keeps the screen awake and fixes landscape orientation while the menu runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Once ads_obj reports that its custom banner has loaded, the objects tagged custom_banner
        // and custom_banner_timer are told to close.
        if (ads_obj != null && ads_obj.GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner)
        {
            if (GameObject.FindGameObjectWithTag("custom_banner") != null)
                GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner");
            if (GameObject.FindGameObjectWithTag("custom_banner_timer") != null)
                GameObject.FindGameObjectWithTag("custom_banner_timer").SendMessage("close_btn_banner");
        }

        // The banner is requested now and again one second later; Invoke finds the method by its
        // name string, so renaming Show_Banner silently breaks that call.
        Show_Banner();
        Invoke("Show_Banner", 1f);
        StartCoroutine(check_for_native());
            
            
}

    /// <summary>
    /// Waits two frames before reading the stored country, then hides native_banner only when the
    /// country equals "Pakistan" and ignore_country is false.
    /// </summary>
    IEnumerator check_for_native()
    {
        yield return null;
        yield return null;
        if (PlayerPrefs.GetString("which_country") == "Pakistan" && !ignore_country)
        {
            native_banner.SetActive(false);
        }
    }
	
	/// <summary>
	/// Asks ads_obj for its banner only when read_date.dev_release is set; whenever that banner
	/// reports loaded, it closes the tagged custom banner objects as Start does.
	/// </summary>
	public void Show_Banner()
	{
		if(ads_obj!=null && read_date.dev_release)
                ads_obj.SendMessage("show_fb_custom_banner");
            if (ads_obj != null && ads_obj.GetComponent<Fb_custom_banner>().is_loaded_fb_custom_banner)
            {
                if (GameObject.FindGameObjectWithTag("custom_banner") != null)
                    GameObject.FindGameObjectWithTag("custom_banner").SendMessage("close_btn_banner");
                if (GameObject.FindGameObjectWithTag("custom_banner_timer") != null)
                    GameObject.FindGameObjectWithTag("custom_banner_timer").SendMessage("close_btn_banner");
            }

    }
	public void Hide_Banner()
	{
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("dispose_custom_banner");
		}
	}
    

    public void play_btn_presssed()
    {
		Show_Banner();
        main_menu_panel.SetActive(false);
        adv_panel.SetActive(false);
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
	}
	/// <summary>
	/// The settings, exit and level buttons ask for an interstitial only when read_date.dev_release
	/// is set.
	/// </summary>
	public void setting_btn_pressed()
    {
        if (read_date.dev_release)
        {
            show_ads();
        }

     main_menu_panel.SetActive(false);
     setting_menu_panel.SetActive(true);

        show_developer_ad();
        Camera.main.SendMessage("Click");

    }
    public void exit()
    {
        if (read_date.dev_release)
        {
            show_ads();
        }
        share_panel.SetActive(true);
        show_developer_ad();
        Camera.main.SendMessage("Click");
    }

    public void rate_us_btn_pressed()
    {
        Application.OpenURL(links.rate_us_link);
        Camera.main.SendMessage("Click");
    }
    public void more_game_pressed()
    {
        Application.OpenURL(links.more_games_link);
        Camera.main.SendMessage("Click");
    }

    // Mission selection acivity 

    public void mission_btn_pressed(int mission_no_pressed)
    {
        // mission_no must be set before the level selection panel is activated, because that
        // panel's OnEnable reads it to decide which levels are open.
        mission_no = mission_no_pressed;
        mission_selection_panel.SetActive(false);
        level_selection_panel.SetActive(true);
        show_ads();
        Camera.main.SendMessage("Click");

    }

    public void back_of_mission_pressed()
    {
		Show_Banner();
        main_menu_panel.SetActive(true);
        adv_panel.SetActive(true);
        mission_selection_panel.SetActive(false);
        Camera.main.SendMessage("Click");
    }

    public void level_btn_pressed(int level_no_pressed)
    {
        if (read_date.dev_release)
        {
            show_ads();
        }
        level_no = level_no_pressed;
        // Levels are numbered globally by adding levels_in_mission per mission, so level 5 of
        // mission 1 becomes 35.
        level_no = level_no + (mission_no * mission_sel_locking.levels_in_mission);
        // GameManager gets the combined number, so level 1 of mission 0 is 1 and level 1 of
        // mission 2 is 61.
        GameManager.level_no = level_no;
        level_selection_panel.SetActive(false);
        Weapon_Selection.SetActive(true);
            show_developer_ad();     
        Camera.main.SendMessage("Click");

    }

    public void back_of_level_selection_pressed()
    {
		Show_Banner();
        level_selection_panel.SetActive(false);
        mission_selection_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    // activity settings
    public void music_clicked(GameObject button_clicked)
    {
        // Flips the mute state, saves it as "yes" or "no" and mirrors it into GameManager1; the
        // pref is written before sprite_swap is sent, because that handler rereads it to pick the
        // icon.
        if (!isMusicMute)
        {
            Camera.main.SendMessage("Click");
            isMusicMute = true;
            PlayerPrefs.SetString("Music", "yes");

            GameManager1.isMusicMute = true;

        }
        else
        {
            Camera.main.SendMessage("Click");
            isMusicMute = false;
            PlayerPrefs.SetString("Music", "no");


            GameManager1.isMusicMute = false;

        }
        button_clicked.SendMessage("sprite_swap");
    }

    public void sound_clicked(GameObject sound_btnClicked)
    {
        // The same toggle for sound effects under the "Audio" key, with sprite_swap2 reading the
        // saved value back.
        if (!isSoundMute)
        {
            Camera.main.SendMessage("Click");
            isSoundMute = true;
            PlayerPrefs.SetString("Audio", "yes");

            GameManager1.isSoundMute = true;

        }
        else
        {
            Camera.main.SendMessage("Click");
            isSoundMute = false;
            PlayerPrefs.SetString("Audio", "no");

            GameManager1.isSoundMute = false;

        }
        sound_btnClicked.SendMessage("sprite_swap2");
    }

    public void back_of_setting_pressed()
    {

        setting_menu_panel.SetActive(false);
        main_menu_panel.SetActive(true);
        Camera.main.SendMessage("Click");
    }
    /// <summary>
    /// Unlike Show_Banner this does not check dev_release, so callers that need that check make it
    /// first.
    /// </summary>
    public void show_ads()
    {
        if (ads_obj != null)
        {
            ads_obj.SendMessage("show_interstitial");
        }
    }

   
    public void open_more_games1()
    {
        Application.OpenURL(links.more_games_link1);
    }

    //languages

    public void language_selection_panel(int lang_id)
    {
        // Stored in PlayerPrefs so the choice persists, and copied to language_changer's static
        // field for the current session.
        PlayerPrefs.SetInt("language_selected", lang_id);
        language_changer.language_number = lang_id;
        languages_panel.SetActive(false);
        main_menu_panel.SetActive(true);
    }

    public void language_change()
    {
        languages_panel.SetActive(true);
        main_menu_panel.SetActive(false);

    }

    public void share_game()
    {
        // The Share component is looked up at click time rather than held as a field.
        Share script_instance = FindObjectOfType(typeof(Share)) as Share;
        script_instance.share_game();
    }

    public void close_main_menu_pressed()
    {
        Application.Quit();
    }

    public void privacy_btn ()
    {
        Application.OpenURL(links.privacy_link);
          
    }

    /// <summary>
    /// Only missing keys are written, so saved progress stays as it is; a fresh install starts with
    /// 5 coins, 2 air strikes, 2 medic packs, armour_selected at -1 and armour_equipped at 0.
    /// </summary>
    void set_player_prefs()
    {
        if (!PlayerPrefs.HasKey("total_coins"))
        {
            PlayerPrefs.SetInt("total_coins", 5);
        }
        if (!PlayerPrefs.HasKey("air_strike_count"))
        {
            PlayerPrefs.SetInt("air_strike_count", 2);
        }
        if (!PlayerPrefs.HasKey("medic_pack_count"))
        {
            PlayerPrefs.SetInt("medic_pack_count", 2);
        }
        if (!PlayerPrefs.HasKey("armour_selected"))
        {
            PlayerPrefs.SetInt("armour_selected", -1);
        }
        if (!PlayerPrefs.HasKey("armour_equipped"))
        {
            PlayerPrefs.SetInt("armour_equipped", 0);
        }
        if (!PlayerPrefs.HasKey("rate_us_pressed"))
        {
            PlayerPrefs.SetInt("rate_us_pressed", 0);
        }

    }
    public void Top_New_Games_Btn_Pressed()
    {
        Application.OpenURL(links.more_games_link1);


    }
    public void fb_link()
    {
        Application.OpenURL(links.fb_link);
    }

    public void remove_ads()
    {
        Debug.Log("ads_removed");
        // ads_obj is looked up again here in case Start did not find it.
        if (ads_obj == null)
        {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("buy_remove_ads");
        }
    }

    public void open_nec_panel()
    {
        adv_panel.SetActive(false);
        nec_panel.SetActive(true);
    }
    /// <summary>
    /// mstore is activated first, since FindGameObjectWithTag only finds active objects; each menu
    /// panel that is active is then sent to the store object through prev_panel_rec, in this fixed
    /// order.
    /// </summary>
    public void open_store_panel()
    {
        adv_panel.SetActive(false);
		mstore.SetActive(true);
        if (main_menu_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", main_menu_panel);
        if (setting_menu_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", setting_menu_panel);
        if (Weapon_Selection.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", Weapon_Selection);
        if (mission_selection_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", mission_selection_panel);
        if (level_selection_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", level_selection_panel);
    }

	/// <summary>
	/// Works like open_store_panel but opens header_store instead of mstore.
	/// </summary>
	public void open_store_panel_play()
    {
        adv_panel.SetActive(false);
		header_store.SetActive(true);
        if (main_menu_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", main_menu_panel);
        if (setting_menu_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", setting_menu_panel);
        if (Weapon_Selection.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", Weapon_Selection);
        if (mission_selection_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", mission_selection_panel);
        if (level_selection_panel.activeInHierarchy)
            GameObject.FindGameObjectWithTag("store").SendMessage("prev_panel_rec", level_selection_panel);
    }
    /// <summary>
    /// Developer ads, like banners, are requested only when read_date.dev_release is set.
    /// </summary>
    public void show_developer_ad()
    {
        if (ads_obj != null && read_date.dev_release)
        {
            ads_obj.SendMessage("show_developer_ad");
        }
    }
}
