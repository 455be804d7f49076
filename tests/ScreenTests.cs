/*
 * Covers the menu and utility scripts one at a time: results, settings, store fulfilment,
 * reminders and exit, quality, sharing, the file and notes helpers, the person database, scene
 * helpers and hex colour parsing. Each test adds a script to the empty scene Play provides, sends
 * the Unity message it needs and checks PlayerPrefs, toggled objects, files in the persistent
 * folder or text captured by Log.
 */
using System;
using System.IO;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ScreenTests : Play
{
    [Fact]
    public void Results_show_the_race_and_main_menu_goes_back_to_the_garage()
    {
        PlayerPrefs.SetString("carName", "Heron");
        PlayerPrefs.SetInt("level", 3);
        PlayerPrefs.SetString("WinStat", "YOU WON");
        PlayerPrefs.SetInt("score", 12000);
        PlayerPrefs.SetInt("cash", 50000);
        StatsClass results = Scene.Add<StatsClass>();

        // Results copy the saved prefs into their text fields, numbers as plain digits.
        results.gameObject.SendMessage("Start");
        Assert.Equal(new[] { "Heron", "3", "YOU WON", "12000", "50000" }, new[] { results.Car_Name.text, results.Level_Name.text, results.Status.text, results.Cash_Earned.text, results.Total_Cash.text });

        // Main menu opens the popup and loads scene 1 by 12.5 seconds.
        results.MainMenu();
        Assert.True(results.popup.activeSelf);
        Time.Advance(12.5f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Settings_start_from_the_saved_choices_and_save_each_toggle()
    {
        PlayerPrefs.SetInt("SFX", 1);
        PlayerPrefs.SetInt("Notification", 1);
        RCC_Settings.Instance.gyroSensitivity = 2.5f;
        MainSettings settings = Scene.Add<MainSettings>();
        // With _music set on the instance, Start is expected to save Music 0 and keep SFX and
        // Notification at 1; for those two a saved 1 leaves the off object shown, while music
        // shows its on object.
        settings._music = 1;

        settings.gameObject.SendMessage("Start");
        Assert.Equal((0, 1, 1), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("SFX"), PlayerPrefs.GetInt("Notification")));
        Assert.Equal(new[] { true, false, false, true, false, true }, new[] { settings.musicon, settings.musicoff, settings.sfxon, settings.sfxoff, settings.notificationon, settings.notificationoff }.Select(o => o.activeSelf));
        // The slider starts from RCC_Settings' gyro sensitivity, and SliderChanged writes the
        // slider value back there.
        Assert.Equal(2.5f, settings.sensitvity.value);

        settings.MusicON();
        settings.NotificationOFF();
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("Notification")));
        settings.sensitvity.value = 0.7f;
        settings.SliderChanged();
        Assert.Equal(0.7f, RCC_Settings.Instance.gyroSensitivity);
    }

    [Fact]
    public void Store_fulfilment_removes_ads_and_adds_each_credit_pack()
    {
        MyPurchase store = Scene.Add<MyPurchase>();
        // Worked totals: the packs add 10000, 30000, 70000 and 100000, so cash runs 10000, 40000,
        // 110000, 210000 while noads stays 0.
        foreach (var (id, cash) in new[] { ("Get 10k Credits", 10000), ("Get 30k Credits", 40000), ("Get 70k Credits", 110000), ("Get 100k Credits", 210000) })
        {
            store.Fulfill(new Product(id));
            Assert.Equal(cash, PlayerPrefs.GetInt("cash"));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("noads"));
        store.Fulfill(new Product("Remove Ads"));
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
    }

    [Fact]
    public void Reminders_are_cancelled_then_scheduled_and_exit_quits()
    {
        MainExit exit = Scene.Add<MainExit>();

        // Log positions fix the order: cancel all first, then reminders at 120, 360 and 1440
        // minutes.
        string log = Log(() => exit.gameObject.SendMessage("Start"));
        int cancelled = log.IndexOf("all cancelled");
        Assert.InRange(cancelled, 0, log.IndexOf("in 120 minutes"));
        Assert.InRange(log.IndexOf("in 120 minutes"), 0, log.IndexOf("in 360 minutes"));
        Assert.InRange(log.IndexOf("in 360 minutes"), 0, log.IndexOf("in 1440 minutes"));
        Assert.Contains("Application quits", Log(exit.Exit));
    }

    [Fact]
    public void Quality_follows_the_machines_memory()
    {
        QualityOptimization quality = Scene.Add<QualityOptimization>();

        quality.gameObject.SendMessage("Start");

        // Every machine here has 2200 MB or more.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal(QualitySettings.names, quality.names);
    }

    [Fact]
    public void Share_hands_the_title_and_url_to_the_android_plugin()
    {
        // The log shows the plugin's instance() call and one ShareOnClick call whose text is the
        // title, a newline and the link.
        string log = Log(() => SocialNetworks.ShareURL("Beat my time", "https://example.org/race"));

        Assert.Contains("com.myplugin.test.ShareClass.instance()", log);
        Assert.Contains("com.myplugin.test.ShareClass.ShareOnClick(\"Beat my time\nhttps://example.org/race\")", log);
    }

    [Fact]
    public void Filer_creates_then_adds_lines_and_reads_them_once()
    {
        // Each Main call appends its text as a line; reading does not consume it, so two reads
        // return the same text.
        Filer filer = new Filer();

        filer.Main("first");
        filer.Main("second");

        Assert.Equal("first\nsecond\n", filer.FileReader());
        Assert.Equal("first\nsecond\n", filer.FileReader());
    }

    static void OnGUI(scorefile notes, string pressed)
    {
        // GUILayout.pressed names the button that reports pressed on this OnGUI pass; null means
        // none.
        GUILayout.pressed = pressed;
        notes.gameObject.SendMessage("OnGUI");
    }

    [Fact]
    public void Notes_save_the_input_and_load_it_or_say_no_file_found()
    {
        scorefile notes = Scene.Add<scorefile>();
        notes.gameObject.SendMessage("Start");

        // Load before any save gives the no-file label, seen on the next pass.
        OnGUI(notes, "Load");
        OnGUI(notes, null);
        Assert.Equal("No File found ", GUILayout.label);

        notes.inputfield.text = "best lap 42";
        // Save writes the input plus a newline to myfile.txt; a later Load shows it after
        // "Creating File".
        OnGUI(notes, "Save");
        OnGUI(notes, "Load");
        OnGUI(notes, null);
        Assert.Equal("best lap 42\n", File.ReadAllText(Path.Combine(Application.persistentDataPath, "myfile.txt")));
        Assert.Equal("Creating File best lap 42\n", GUILayout.label);
    }

    [Fact]
    public void Person_list_brings_the_shipped_existing_db_and_shows_its_last_person()
    {
        Database database = Scene.Add<Database>();

        // Start copies the shipped existing.db byte for byte into the persistent folder, logs no
        // exception and shows the last row's fields.
        string log = Log(() => database.gameObject.SendMessage("Start"));

        Assert.DoesNotContain("Exception", log);
        Assert.Equal("value= 3 name =Cleo sname =Diaz random =27", database.text.text);
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "assets", "existing.db")),
            File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "existing.db")));
    }

    [Fact]
    public void Scene_helpers_set_the_layer_drop_the_rigidbody_switch_off_and_hide()
    {
        tagger tagged = Scene.Add<tagger>();
        GameObject body = new GameObject("Body");
        body.AddComponent<Rigidbody>();
        body.AddComponent<GSDRigidBody>();
        Behaviour[] parts = { Scene.Add<GSDRoad>(), Scene.Add<GSDTerrain>(), Scene.Add<GSDSplineC>(), Scene.Add<GSDSplineF>(), Scene.Add<GSDSplineI>(), Scene.Add<GSDSplineN>() };

        // Awake and Start reach the whole scene: tagger moves its object to layer 9, GSDRigidBody
        // removes the Rigidbody and every GSD part ends disabled.
        Scene.Send("Awake");
        Scene.Send("Start");

        Assert.Equal(9, tagged.gameObject.layer);
        Assert.Null(body.GetComponent<Rigidbody>());
        Assert.All(parts, p => Assert.False(p.enabled));
        GSDSplineN node = (GSDSplineN)parts[5];
        // ToggleHideFlags sets the flags on both the node and its transform, and false clears
        // both.
        node.ToggleHideFlags(true);
        Assert.Equal((HideFlags.HideInHierarchy, HideFlags.HideInHierarchy), (node.hideFlags, node.transform.hideFlags));
        node.ToggleHideFlags(false);
        Assert.Equal((HideFlags.None, HideFlags.None), (node.hideFlags, node.transform.hideFlags));
    }

    [Fact]
    public void Hex_colours_read_with_or_without_alpha_and_prefix()
    {
        // Both parsers must agree: a '#' or '0x' prefix is skipped, six digits give alpha 1, and
        // eight digits read the last pair as alpha, so 0xFF800040 gives (1, 128/255, 0, 64/255).
        foreach (Func<string, Color> hexToColor in new Func<string, Color>[] { MainCar.hexToColor, opponentvisuals.hexToColor })
        {
            Assert.Equal(new Color(0f, 1f, 174 / 255f, 1f), hexToColor("#00FFAE"));
            Assert.Equal(new Color(1f, 128 / 255f, 0f, 64 / 255f), hexToColor("0xFF800040"));
        }
    }
}
