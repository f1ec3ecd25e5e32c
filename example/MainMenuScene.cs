// Unity's part for the main menu: the scene's objects, built in code as Unity would load them from the
// scene file, and the input lines, played a frame each as Unity's event system would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class MainMenuScene
{
    /// <summary>
    /// Printed in this order after every line, so each name must match an object Build creates: Run
    /// reads Find's result with no null check.
    /// </summary>
    static readonly string[] panels =
    {
        "languages_panel", "main_menu_panel", "adv_panel", "setting_menu_panel", "mission_selection_panel",
        "level_selection_panel", "Weapon_Selection", "rate_us_panel", "share_panel", "nec_panel", "mstore",
        "header_store", "loading",
    };

    /// <summary>
    /// Registers the scene, loads it and plays its first frame.
    /// </summary>
    public static void Load()
    {
        // A later load of main_menu, as from the loading panel, runs Build again through this
        // entry.
        Engine.scenes["main_menu"] = Build;
        Engine.Load("main_menu");
        // Load wakes the active roots but leaves Start to the first frame, so this frame runs
        // those Start calls and prints the opening panels before any input.
        Run("wait 1");
    }

    /// <summary>
    /// Inactive objects are searched too, and the result is null when no name matches; a load
    /// clears the list, so objects built before it are no longer found.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// Plays one frame with the line as its input (or N frames for "wait N"), then prints the active
    /// panels.
    /// </summary>
    public static void Run(string line)
    {
        // A blank or all-space line leaves no words and returns with no frame and no print.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // The second word must parse as an int; a count of zero or less plays no frame but still
        // prints.
        if (words[0] == "wait")
            for (int i = int.Parse(words[1]); i > 0; i--)
                Engine.Frame(null);
        else
            Engine.Frame(() => Input(words));
        // Printed after the frame's Updates, coroutines, Invokes and scene loads.
        Console.WriteLine("panels: " + string.Join(" ", panels.Where(p => Find(p).activeInHierarchy)));
    }

    /// <summary>
    /// Runs inside a frame, after the Start calls and before Updates; the forms are look NAME, drag
    /// NAME VALUE, NAME SetActive true|false and NAME METHOD [WORD].
    /// </summary>
    static void Input(string[] words)
    {
        bool named = words[0] == "look" || words[0] == "drag";
        // look and drag name the object in the second word, other lines in the first: for
        // main_menu play_btn_presssed the target is main_menu. A one-word line finds no target.
        var target = words.Length > 1 ? Find(words[named ? 1 : 0]) : null;
        if (target == null)
            Console.WriteLine("no such object or line: " + string.Join(" ", words));
        else if (words[0] == "look")
            Look(target, "");
        else if (words[0] == "drag")
        {
            // The value is set first so the receiver reads the new one.
            target.GetComponent<Slider>().value = float.Parse(words[2]);
            target.SendMessage("on_slider_change");
        }
        // A button wired to GameObject.SetActive, as the one that shows the loading panel.
        else if (words[1] == "SetActive")
            target.SetActive(words[2] == "true");
        else
            target.SendMessage(words[1], words.Length > 2 ? Arg(target, words[1], words[2]) : null);
    }

    // An int, a float, the object of that name, or else a string; a receiver that takes a string, as
    // a scene name, gets the word.
    static object Arg(GameObject target, string method, string word)
    {
        bool takesString = target.components.Any(c =>
            c.GetType().GetMethod(method)?.GetParameters().FirstOrDefault()?.ParameterType == typeof(string));
        // Tried in order: int, float, the word for a string receiver, an object of that name, then
        // the word. For loading start_loading main_menu the receiver gets the word if it takes a
        // string, else the main_menu object.
        return int.TryParse(word, out var i) ? i : float.TryParse(word, out var f) ? f : takesString ? word : (object)Find(word) ?? word;
    }

    static void Look(GameObject o, string indent)
    {
        // The object asked for prints even when hidden; below it, only children active on their
        // own follow, two spaces deeper per level.
        Console.WriteLine(indent + o.name + string.Concat(o.components.Select(c => c switch
        {
            Text t => " \"" + t.text + "\"",
            Image i => " sprite " + i.sprite?.name + " fill " + i.fillAmount,
            Slider s => " value " + s.value,
            _ => "",
        })));
        foreach (var child in o.children.Where(c => c.activeSelf))
            Look(child, indent + "  ");
    }

    /// <summary>
    /// Creation order sets the order of Find, tag lookups and Start calls, and setting parent also
    /// lists the object among its parent's children.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, string tag = null)
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null)
            o.parent = parent;
        return o;
    }

    /// <summary>
    /// While the scene loads, SetActive wakes nothing, so the panel's components get Awake and
    /// OnEnable only when it is first shown.
    /// </summary>
    static GameObject Panel(string name, string tag = null)
    {
        var panel = New(name, tag: tag);
        panel.SetActive(false);
        return panel;
    }

    // Entries below first stay empty, as the level arrays leave index 0 unused.
    static GameObject[] Children(GameObject parent, string format, int count, int first) =>
        Enumerable.Range(0, count).Select(i => i < first ? null : New(string.Format(format, i), parent)).ToArray();

    /// <summary>
    /// Names count from 1 and the array from 0: with pack_{0}_coins and 6, index 0 is pack_1_coins.
    /// </summary>
    static Text[] Labels(GameObject parent, string format, int count) =>
        Enumerable.Range(1, count).Select(i => New(string.Format(format, i), parent).AddComponent<Text>()).ToArray();

    /// <summary>
    /// Each item carries its price and the Text it writes to on one object, so the tests find the
    /// label by the item's name.
    /// </summary>
    static GameObject Store(string name)
    {
        var store = Panel(name, "store");
        store.AddComponent<store_panel>();
        foreach (var (item, price) in new[] { ("medic_pack", 100), ("air_strike", 150) })
        {
            var o = New(item, store);
            var meta = o.AddComponent<purchase_meta>();
            meta.number_of_items = 1;
            meta.price = price;
            meta.text_label = o.AddComponent<Text>();
        }
        return store;
    }

    static void Build()
    {
        // Built first and tagged so Camera.main finds it, beside the AudioSource that click_sound
        // plays.
        var camera = New("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<click_sound>();
        New("ads_obj", tag: "ads_obj").AddComponent<Fb_custom_banner>();
        New("Share").AddComponent<Share>();
        // main_menu is an active root, so its component wakes at load while the panels handed to
        // it are still hidden.
        var menu = New("main_menu").AddComponent<main_menu_1>();
        menu.env_obj = Panel("env_obj");
        // Made with New rather than Panel, so the banner starts active; it is not among the
        // printed panels.
        menu.native_banner = New("native_banner");
        menu.languages_panel = Panel("languages_panel");
        menu.main_menu_panel = Panel("main_menu_panel");
        menu.adv_panel = Panel("adv_panel");

        menu.setting_menu_panel = Panel("setting_menu_panel");
        foreach (var name in new[] { "music", "sound" })
        {
            var button = New(name + "_button", menu.setting_menu_panel);
            button.AddComponent<Image>();
            var sprites = button.AddComponent<sprite_switch>();
            // is_sound_button is the only difference between the two buttons, and the sprite names
            // let the tests read which state is shown.
            sprites.is_sound_button = name == "sound";
            sprites.image_1 = new Sprite { name = name + "_on" };
            sprites.image_2 = new Sprite { name = name + "_off" };
        }
        var slider = New("sensitivity", menu.setting_menu_panel);
        // drag sensitivity sends on_slider_change to this object, which holds both the slider and
        // its handler.
        slider.AddComponent<sensitivity_value>().sen_slider = slider.AddComponent<Slider>();

        menu.mission_selection_panel = Panel("mission_selection_panel");
        var missions = menu.mission_selection_panel.AddComponent<mission_sel_locking>();
        // With first 0 no entry stays empty: mission_0 to mission_2, each with a locked twin.
        missions.mission_unlocked = Children(menu.mission_selection_panel, "mission_{0}", 3, 0);
        missions.mission_locked = Children(menu.mission_selection_panel, "mission_{0}_locked", 3, 0);

        menu.level_selection_panel = Panel("level_selection_panel");
        var levels = menu.level_selection_panel.AddComponent<level_selection_locking>();
        // 31 entries with index 0 left null give level_1 to level_30 at indices equal to their
        // numbers.
        levels.unlocked_levels = Children(menu.level_selection_panel, "level_{0}", 31, 1);
        levels.locked_levels = Children(menu.level_selection_panel, "level_{0}_locked", 31, 1);

        menu.Weapon_Selection = Panel("Weapon_Selection");
        // Each enum member gets one child named after it, so the tests find a label by the
        // member's name.
        foreach (show_values.value_type type in Enum.GetValues(typeof(show_values.value_type)))
        {
            var label = New(type.ToString(), menu.Weapon_Selection);
            var values = label.AddComponent<show_values>();
            values.type = type;
            values.text = label.AddComponent<Text>();
        }

        menu.rate_us_panel = Panel("rate_us_panel");
        menu.share_panel = Panel("share_panel");

        menu.nec_panel = Panel("nec_panel");
        var nec = menu.nec_panel.AddComponent<nec_selection>();
        nec.adv_panel = menu.adv_panel;
        nec.main_menu_panel = menu.main_menu_panel;
        // Index i pairs with labels pack_{i+1}; the tests expect pack_1 to show 100 and pack_6
        // 49.99.
        nec.coins_count = new[] { 100, 250, 600, 1500, 4000, 10000 };
        nec.buy_prices = new[] { "0.99", "1.99", "4.99", "9.99", "19.99", "49.99" };
        nec.pack_coins_text_fields = Labels(menu.nec_panel, "pack_{0}_coins", 6);
        nec.pack_price_text_fields = Labels(menu.nec_panel, "pack_{0}_price", 6);

        menu.mstore = Store("mstore");
        menu.header_store = Store("header_store");

        var loading = Panel("loading");
        var text = loading.AddComponent<loading_text>();
        text.loading_string = New("loading_string", loading).AddComponent<Text>();
        text.percentage_loaded = New("percentage", loading).AddComponent<Text>();
        text.loading_bar = New("bar", loading).AddComponent<Image>();
        text.objs = new GameObject[0];
    }
}
