// One short test for each thing the main menu does, through the example's scene and input lines,
// then the branches the locks rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the PlayerPrefs file, Console.Out and the engine's static lists, so they cannot
/// run in parallel; static game flags outlive scene loads, and a test that sets one either expects
/// the menu to clear it or resets it itself.
/// </summary>
public class MainMenuTests
{
    static string FirstStart(params string[] lines)
    {
        // Deleting the prefs and their file makes the launch take its first-time path.
        PlayerPrefs.DeleteAll();
        return LaterStart(lines);
    }

    static string LaterStart(params string[] lines)
    {
        // Console is redirected before Load, so the wake-up calls and Load's opening frame are
        // captured; Play then swaps in its own writer, and the two texts are joined.
        var output = new StringWriter();
        Console.SetOut(output);
        MainMenuScene.Load();
        return output + Play(lines);
    }

    // Plays the lines and returns what they printed.
    static string Play(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var line in lines)
            MainMenuScene.Run(line);
        return output.ToString();
    }

    static bool Active(string name) => MainMenuScene.Find(name).activeInHierarchy;
    static Text Label(string name) => MainMenuScene.Find(name).GetComponent<Text>();
    /// <summary>
    /// The sprite must already be set when this reads its name.
    /// </summary>
    static string Shown(string name) => MainMenuScene.Find(name).GetComponent<Image>().sprite.name;

    /// <summary>
    /// Each level from 1 to 30 must show exactly one of its open and locked twins; the open numbers
    /// are returned.
    /// </summary>
    static int[] OpenLevels(int levels_unlocked, int mission)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("levels_unlocked", levels_unlocked);
        LaterStart("main_menu play_btn_presssed", "main_menu mission_btn_pressed " + mission);
        Assert.True(Active("level_selection_panel"));
        Assert.All(Enumerable.Range(1, 30), i => Assert.NotEqual(Active($"level_{i}"), Active($"level_{i}_locked")));
        return Enumerable.Range(1, 30).Where(i => Active($"level_{i}")).ToArray();
    }

    [Fact]
    public void Launch_FirstStartShowsLanguages_LaterStartShowsMenuAndAdPanel()
    {
        // A clean start is expected to store one unlocked level, 5 coins and two of each item, and
        // to show only the language panel.
        FirstStart();
        Assert.True(Active("languages_panel"));
        Assert.False(Active("main_menu_panel") || Active("adv_panel"));
        Assert.Equal(1, PlayerPrefs.GetInt("first_time"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels_unlocked"));
        Assert.Equal(5, PlayerPrefs.GetInt("total_coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("air_strike_count"));
        Assert.Equal(2, PlayerPrefs.GetInt("medic_pack_count"));

        // The stored first_time makes the second start skip the language panel.
        LaterStart();
        Assert.True(Active("main_menu_panel") && Active("adv_panel"));
        Assert.False(Active("languages_panel"));
    }

    [Fact]
    public void Launch_ReturnFromLevel_OpensLevelSelectionOnce()
    {
        FirstStart();
        // The static flag survives the load, and the menu is expected to clear it once used.
        GameManager1.make_weapon_selection = true;
        LaterStart();
        Assert.True(Active("level_selection_panel"));
        Assert.False(Active("main_menu_panel") || Active("adv_panel"));
        Assert.False(GameManager1.make_weapon_selection);
    }

    [Fact]
    public void Launch_PakistanHidesNativeBannerTwoFramesOn_UnlessIgnoreCountry()
    {
        FirstStart();
        PlayerPrefs.SetString("which_country", "Pakistan");
        // Load's own frame plus wait 1 makes two frames, and the banner is still shown; the third
        // frame hides it.
        LaterStart("wait 1");
        Assert.True(Active("native_banner"));
        Play("wait 1");
        Assert.False(Active("native_banner"));

        // The flag is set before the start and reset right after, so later tests see the default;
        // three frames in, the banner stays.
        main_menu_1.ignore_country = true;
        LaterStart("wait 2");
        main_menu_1.ignore_country = false;
        Assert.True(Active("native_banner"));
    }

    [Fact]
    public void Language_IsStoredAndShowsMenu_LanguageChangeReopensPanel()
    {
        // The word 2 parses as an int and reaches the receiver as one.
        FirstStart("main_menu language_selection_panel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("language_selected"));
        Assert.Equal(2, language_changer.language_number);
        Assert.True(Active("main_menu_panel"));
        Assert.False(Active("languages_panel"));

        Play("main_menu language_change");
        Assert.True(Active("languages_panel"));
        Assert.False(Active("main_menu_panel"));
    }

    [Fact]
    public void Play_OpensMissionSelection_WithOnlyTheFirstMissionOpen()
    {
        // Choosing a language first leaves the language panel; with one level unlocked, only
        // mission_0 is open.
        FirstStart("main_menu language_selection_panel 0", "main_menu play_btn_presssed");
        Assert.True(Active("mission_selection_panel"));
        Assert.False(Active("main_menu_panel") || Active("adv_panel"));
        Assert.True(Active("mission_0") && Active("mission_1_locked") && Active("mission_2_locked"));
        Assert.False(Active("mission_0_locked") || Active("mission_1") || Active("mission_2"));
    }

    [Fact]
    public void MissionLocks_ThirtyLevelsOpenTheSecondMission()
    {
        PlayerPrefs.DeleteAll();
        // Thirty levels open mission 1 but not mission 2.
        PlayerPrefs.SetInt("levels_unlocked", 30);
        LaterStart("main_menu play_btn_presssed");
        Assert.True(Active("mission_1") && Active("mission_2_locked"));
        Assert.False(Active("mission_1_locked") || Active("mission_2"));
    }

    [Fact]
    public void Mission_OpensLevelSelection_WithTheReachedLevelsOpen()
    {
        // The counts here and below fit levels_unlocked minus 30 per earlier mission, kept within
        // 0 to 30: 35 in mission 1 leaves 5.
        Assert.Equal(Enumerable.Range(1, 5), OpenLevels(35, 1));
        Assert.False(Active("mission_selection_panel"));
    }

    [Theory]
    [InlineData(35, 0, 30)] // a mission below the reached one: all open
    [InlineData(35, 2, 0)] // beyond it: all locked
    [InlineData(60, 2, 0)] // an exact multiple reaches the mission with none of its levels
    public void LevelLocks_FollowTheMissionReached(int levels_unlocked, int mission, int open)
    {
        Assert.Equal(Enumerable.Range(1, open), OpenLevels(levels_unlocked, mission));
    }

    [Fact]
    public void Level_SetsTheLevelAcrossMissions_AndOpensWeaponSelection()
    {
        // Level 5 of mission 1 is expected to become level 35, at thirty levels a mission.
        FirstStart("main_menu play_btn_presssed", "main_menu mission_btn_pressed 1", "main_menu level_btn_pressed 5");
        Assert.Equal(35, GameManager.level_no);
        Assert.True(Active("Weapon_Selection"));
        Assert.False(Active("level_selection_panel"));
    }

    [Fact]
    public void Back_ReturnsToThePanelBefore()
    {
        FirstStart("main_menu language_selection_panel 0", "main_menu play_btn_presssed",
            "main_menu mission_btn_pressed 0", "main_menu back_of_level_selection_pressed");
        Assert.True(Active("mission_selection_panel"));
        Assert.False(Active("level_selection_panel"));

        Play("main_menu back_of_mission_pressed");
        Assert.True(Active("main_menu_panel") && Active("adv_panel"));
        Assert.False(Active("mission_selection_panel"));

        Play("main_menu setting_btn_pressed", "main_menu back_of_setting_pressed");
        Assert.True(Active("main_menu_panel"));
        Assert.False(Active("setting_menu_panel"));
    }

    [Fact]
    public void Settings_MusicAndSoundFlipStoredStateAndSprites_ClickSilentWhileMuted()
    {
        // On clean prefs Audio is not yes, so the button press plays the click.
        Assert.Contains("AudioSource.Play on Main Camera", FirstStart("main_menu setting_btn_pressed"));
        Assert.True(Active("setting_menu_panel"));

        // music_button is not a number, so Arg hands over that object unless the receiver takes a
        // string.
        Play("main_menu music_clicked music_button", "main_menu sound_clicked sound_button");
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.Equal("yes", PlayerPrefs.GetString("Audio"));
        Assert.True(GameManager1.isMusicMute && GameManager1.isSoundMute);
        Assert.Equal("music_off", Shown("music_button"));
        Assert.Equal("sound_off", Shown("sound_button"));
        // With Audio stored as yes, pressing back plays no click.
        Assert.DoesNotContain("AudioSource.Play", Play("main_menu back_of_setting_pressed"));

        Play("main_menu setting_btn_pressed", "main_menu sound_clicked sound_button");
        Assert.Equal("no", PlayerPrefs.GetString("Audio"));
        Assert.False(GameManager1.isSoundMute);
        Assert.Equal("sound_on", Shown("sound_button"));
        Assert.Contains("AudioSource.Play", Play("main_menu back_of_setting_pressed"));

        // A later start shows each button its own stored setting: music muted, sound not.
        LaterStart("main_menu setting_btn_pressed", "wait 1");
        // The panel opens during input, after that frame's Start pass, so the buttons start only
        // on the wait frame, before their sprites are read.
        Assert.Equal("music_off", Shown("music_button"));
        Assert.Equal("sound_on", Shown("sound_button"));
    }

    [Fact]
    public void Sensitivity_StoresTwiceTheSliderClamped()
    {
        FirstStart("main_menu setting_btn_pressed");
        var slider = MainMenuScene.Find("sensitivity").GetComponent<Slider>();
        // The stored value is twice the slider: a stored 1 puts the slider at 0.5.
        Assert.Equal(1f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(0.5f, slider.value);

        Play("drag sensitivity 0.75");
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(1.5f, MouseLook.sensitivity);
        Assert.Equal(0.75f, slider.value);

        // 0.01 doubles to 0.02, below the 0.1 floor, so 0.1 is stored and the slider moves to
        // 0.05.
        Play("drag sensitivity 0.01");
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("sen_value"));
        Assert.Equal(0.05f, slider.value);
    }

    [Fact]
    public void Exit_OpensSharePanel_ShareReachesTheSheet_CloseQuits()
    {
        // The handler is attached only around this run, so quits from other tests go unseen.
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        var output = FirstStart("main_menu exit", "main_menu share_game", "main_menu close_main_menu_pressed");
        Application.quitting -= onQuit;
        Assert.True(Active("share_panel"));
        Assert.Contains("share: " + links.rate_us_link, output);
        Assert.True(quit);
    }

    [Fact]
    public void Links_OpenTheirAddresses()
    {
        var output = FirstStart("main_menu rate_us_btn_pressed", "main_menu more_game_pressed", "main_menu open_more_games1",
            "main_menu Top_New_Games_Btn_Pressed", "main_menu privacy_btn", "main_menu fb_link");
        // Top_New_Games_Btn_Pressed is expected to open more_games_link1 as well, hence the
        // repeat.
        var opened = new[] { links.rate_us_link, links.more_games_link, links.more_games_link1, links.more_games_link1,
            links.privacy_link, links.fb_link };
        Assert.Equal(opened.Select(l => "OpenURL " + l), output.Split('\n').Where(l => l.StartsWith("OpenURL")));
    }

    [Fact]
    public void Stores_OpenOverAPanel_AndAreHandedIt()
    {
        var output = FirstStart("main_menu language_selection_panel 0", "main_menu open_store_panel");
        Assert.True(Active("mstore"));
        Assert.False(Active("adv_panel"));
        Assert.Same(MainMenuScene.Find("main_menu_panel"), MainMenuScene.Find("mstore").GetComponent<store_panel>().prev_panel);
        // A SendMessage that found no component with its method would print has no receiver.
        Assert.DoesNotContain("has no receiver", output);

        // This time the store opens over mission selection, and the later start keeps the stored
        // language.
        LaterStart("main_menu play_btn_presssed", "main_menu open_store_panel_play");
        Assert.True(Active("header_store"));
        Assert.Same(MainMenuScene.Find("mission_selection_panel"), MainMenuScene.Find("header_store").GetComponent<store_panel>().prev_panel);
    }

    [Fact]
    public void BannerAndInterstitials_ReachTheAdObject()
    {
        FirstStart();
        var output = Play("main_menu Show_Banner", "main_menu Hide_Banner", "main_menu show_ads", "main_menu show_developer_ad");
        Assert.Contains("ads: show custom banner", output);
        Assert.Contains("ads: dispose custom banner", output);
        Assert.Contains("ads: show interstitial", output);
        Assert.Contains("ads: show developer ad", output);
    }

    [Fact]
    public void CoinPacks_ShowTheirCoinsAndPrices_BuyingAnswersUnpaid()
    {
        FirstStart("main_menu open_nec_panel");
        // Read before buying, so an unchanged total shows that no unpaid pack added coins.
        int coins = PlayerPrefs.GetInt("total_coins");
        Assert.Equal("100", Label("pack_1_coins").text);
        Assert.Equal("49.99", Label("pack_6_price").text);

        // Sent to nec_panel itself; the first expected line shows nec_panel handed to billing as
        // the callback object.
        var output = Play("nec_panel buy_coins_pack_one", "nec_panel buy_coins_pack_sixth");
        Assert.Contains("billing: result goes to nec_panel", output);
        Assert.Contains("billing: cash_pack_1 not paid", output);
        Assert.Contains("billing: cash_pack_6 not paid", output);
        Assert.Equal(coins, PlayerPrefs.GetInt("total_coins"));

        Play("nec_panel ok_pressed");
        Assert.False(Active("nec_panel"));
    }

    [Fact]
    public void RemoveAds_AnswersUnpaid()
    {
        Assert.Contains("billing: remove_ads not paid", FirstStart("main_menu remove_ads"));
    }

    [Fact]
    public void Counts_ShowTheStoredValues()
    {
        // Stars are never stored, so their label is expected to read 0, GetInt's default.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("total_coins", 40);
        PlayerPrefs.SetInt("medic_pack_count", 3);
        PlayerPrefs.SetInt("air_strike_count", 4);
        LaterStart("main_menu play_btn_presssed", "main_menu mission_btn_pressed 0", "main_menu level_btn_pressed 1");
        Assert.Equal("40", Label("coins").text);
        Assert.Equal("3", Label("medic").text);
        Assert.Equal("4", Label("airstrike").text);
        Assert.Equal("0", Label("stars").text);
    }

    [Fact]
    public void Prices_ShowOnTheStoreItems()
    {
        // The store shows during input, after that frame's Start pass, so the wait frame runs the
        // items' Start before their labels are read.
        FirstStart("main_menu open_store_panel", "wait 1");
        Assert.Equal("100", Label("medic_pack").text);
        Assert.Equal("150", Label("air_strike").text);
    }

    [Fact]
    public void Loading_CountsUp_Holds99For15Frames_ThenSwitchesScene()
    {
        // Showing the panel wakes loading_text; start_loading then gets main_menu as a string, or
        // as the main_menu object if it takes no string.
        FirstStart("loading SetActive true", "loading start_loading main_menu");
        var loading = MainMenuScene.Find("loading");
        Text percentage = Label("percentage"), dots = Label("loading_string");
        var shown = new List<string>();
        var dotted = new HashSet<string>();
        // A load replaces every object, so a different loading object ends the loop; 60 frames is
        // only a cap.
        for (int i = 0; i < 60 && MainMenuScene.Find("loading") == loading; i++)
        {
            Play("wait 1");
            shown.Add(percentage.text);
            dotted.Add(dots.text);
        }
        // Nine steps match progress climbing a tenth a frame up to 0.9.
        Assert.Equal(new[] { "0%", "11%", "22%", "33%", "44%", "55%", "66%", "77%", "88%" }, shown.Take(9));
        Assert.Equal(Enumerable.Repeat("99%", 15).Append("Done"), shown.Skip(9));
        // The superset comes first, so each of the three dot strings must have shown at some
        // frame.
        Assert.Subset(dotted, new HashSet<string> { "LOADING .", "LOADING ..", "LOADING ..." });
        // One more frame runs Start in the rebuilt scene before the main menu is checked.
        Play("wait 1");
        Assert.True(Active("main_menu_panel"));

        loading = MainMenuScene.Find("loading");
        // With no argument, start_loading_loaded is expected to reload within 30 frames, which
        // leaves a new loading object.
        Play("loading SetActive true", "loading start_loading_loaded", "wait 30");
        Assert.NotSame(loading, MainMenuScene.Find("loading"));
    }
}
