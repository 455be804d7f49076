/*
 * Checks the race-scene scripts: startingscript's countdown, progress sliders, pause and win or
 * loss payouts, the finish trigger, the sound manager, the rival spawn and the race-time car
 * looks. Race builds a minimal level of tagged Player and Opponent cars with Rigidbodies, a
 * GameSounds tagged soundmanager and a started startingscript; tests then advance time or call
 * handlers directly. Sound and link actions are checked through the text captured by Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
    /// <summary>
    /// Name and tag both take the given value; the Rigidbody is what the countdown and pause freeze
    /// and release.
    /// </summary>
    static GameObject Car(string tag, Vector3 position)
    {
        GameObject car = new GameObject(tag) { tag = tag };
        car.transform.position = position;
        car.AddComponent<Rigidbody>();
        return car;
    }

    /// <summary>A level scene: both cars 100 from the finish, the sound manager and the race script, started.</summary>
    static startingscript Race()
    {
        Car("Player", new Vector3(0f, 0f, 0f));
        Car("Opponent", new Vector3(3f, 0f, 0f));
        Scene.Add<GameSounds>().gameObject.tag = "soundmanager";
        startingscript race = Scene.Add<startingscript>();
        // Both cars start at z 0, so a finish at z 100 gives the slider its maximum of 100.
        race.finishpoint.transform.position = new Vector3(0f, 0f, 100f);
        Scene.Send("Start");
        return race;
    }

    [Fact]
    public void Race_holds_both_cars_through_the_countdown_and_the_sliders_follow_them()
    {
        startingscript race = Race();
        Rigidbody player = race.player.GetComponent<Rigidbody>();
        Rigidbody opponent = race.opponent.GetComponent<Rigidbody>();
        Assert.Equal(100f, race.Player.maxValue);

        // The cars are released at 3 seconds: both are frozen at 2.9, and at 3.0 the player is
        // free while the opponent keeps z position and all rotations frozen.
        Time.Advance(2.9f);
        Assert.Equal((RigidbodyConstraints.FreezeAll, RigidbodyConstraints.FreezeAll), (player.constraints, opponent.constraints));
        Time.Advance(0.1f);
        Assert.Equal(RigidbodyConstraints.None, player.constraints);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ, opponent.constraints);

        // Worked slider: the player at z 60 is 40 from the finish at z 100, the value shown after
        // one Update.
        race.player.transform.position = new Vector3(0f, 0f, 60f);
        Scene.Send("Update");
        Assert.Equal(40f, race.Player.value);

        // Pause freezes the player and swaps the control panel for the pause panel; resume undoes
        // both.
        race._gamePause();
        Assert.Equal((RigidbodyConstraints.FreezeAll, true, false), (player.constraints, race.gamePause.activeSelf, race.control.activeSelf));
        race.resume();
        Assert.Equal((RigidbodyConstraints.None, false, true), (player.constraints, race.gamePause.activeSelf, race.control.activeSelf));

        Assert.Contains("Open URL", Log(race.rateus));
        race.homePress();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("Restart level 1", Log(race.restart));
    }

    [Fact]
    public void A_win_pays_10000_to_14999_raises_the_level_and_shows_the_results()
    {
        PlayerPrefs.SetInt("cash", 1000);
        PlayerPrefs.SetInt("level", 2);
        startingscript race = Race();

        // The payout is random, so only its range is checked, along with the score pref equalling
        // what was added to 1000; level 2 becomes 3.
        string log = Log(race._gameComplete);
        int paid = PlayerPrefs.GetInt("cash") - 1000;
        Assert.InRange(paid, 10000, 14999);
        Assert.Equal((paid, "YOU WON", 3), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetString("WinStat"), PlayerPrefs.GetInt("level")));
        Assert.Equal(RigidbodyConstraints.FreezeAll, race.player.GetComponent<Rigidbody>().constraints);
        Assert.True(race.gameComplete.activeSelf);
        Assert.Contains("plays won", log);

        // Two seconds after the win, scene 8 loads.
        Time.Advance(2f);
        Assert.Equal(8, Application.loadedLevel);
    }

    [Fact]
    public void A_loss_pays_2000_to_4999_and_the_results_show_what_it_paid()
    {
        PlayerPrefs.SetInt("cash", 1000);
        startingscript race = Race();

        string log = Log(race._gameOver);
        int paid = PlayerPrefs.GetInt("cash") - 1000;
        Assert.InRange(paid, 2000, 4999);
        // With no level pref set, a loss leaves the level at 0.
        Assert.Equal((paid, "YOU LOST", 0), (PlayerPrefs.GetInt("score"), PlayerPrefs.GetString("WinStat"), PlayerPrefs.GetInt("level")));
        Assert.True(race.gameOver.activeSelf);
        Assert.Contains("plays fail", log);
    }

    [Fact]
    public void Finish_line_hides_the_countdown_and_slows_time_between_player_and_finish()
    {
        completiondetection finish = Scene.Add<completiondetection>();
        finish.gameObject.SendMessage("Start");
        // The countdown reads 2 after one second and is hidden by 2.5 seconds.
        Time.Advance(1f);
        finish.gameObject.SendMessage("Update");
        Assert.Equal("2", finish.timer.text);
        Time.Advance(1.5f);
        Assert.False(finish.timer.gameObject.activeSelf);

        // A Player-tagged object entering halves the time scale; a Finish-tagged one leaving
        // restores 1.
        finish.gameObject.SendMessage("OnTriggerEnter", Car("Player", Vector3.zero).AddComponent<Collider>());
        Assert.Equal(0.5f, Time.timeScale);
        finish.gameObject.SendMessage("OnTriggerExit", Car("Finish", Vector3.zero).AddComponent<Collider>());
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Sounds_follow_the_settings_each_frame_and_each_call_plays_its_clip()
    {
        // 1 unmutes and 0 mutes: with Music 1 and SFX unset, music plays and effects are muted;
        // flipping both prefs swaps them on the next Update.
        PlayerPrefs.SetInt("Music", 1);
        GameSounds sounds = Scene.Add<GameSounds>();
        sounds.gameObject.SendMessage("Start");
        Assert.Equal((false, true), (sounds.music.mute, sounds.sfx.mute));
        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("SFX", 1);
        sounds.gameObject.SendMessage("Update");
        Assert.Equal((true, false), (sounds.music.mute, sounds.sfx.mute));

        foreach (var (call, clip) in new[] { ("_click", "click"), ("_select", "select"), ("_buy", "buy"), ("_buyfail", "buyfail"), ("_racenow", "racenow"), ("_won", "won"), ("_fail", "fail"), ("_bgmusic", "bgMusic"), ("_back", "back") })
        {
            // bgMusic is logged as muted because Music is 0 by then.
            Assert.EndsWith("plays " + clip + (clip == "bgMusic" ? " (muted)" : ""), Log(() => sounds.gameObject.SendMessage(call)).Trim());
        }
    }

    [Fact]
    public void Rival_replaces_the_controllable_car_at_its_pose()
    {
        opponentspawn spawn = Scene.Add<opponentspawn>();
        spawn.selectableVehicles = Enumerable.Range(0, 9).Select(i => new GameObject("Rival " + i).AddComponent<RCC_CarControllerV4>()).ToArray();
        RCC_CarControllerV4 placeholder = new GameObject("Placeholder").AddComponent<RCC_CarControllerV4>();
        placeholder.canControl = true;
        placeholder.transform.position = new Vector3(3f, 0f, 7f);

        // Start destroys the controllable placeholder, which Unity's bool conversion then reports
        // as false, and spawns one rival at its pose one unit higher: (3, 0, 7) becomes (3, 1, 7).
        spawn.gameObject.SendMessage("Start");

        Assert.False(placeholder);
        RCC_CarControllerV4 rival = Object.FindObjectsOfType<RCC_CarControllerV4>().Single(c => c.gameObject.name.EndsWith("(Clone)"));
        Assert.Equal("Rival " + spawn.selectedCarIndex + "(Clone)", rival.gameObject.name);
        Assert.Equal(new Vector3(3f, 1f, 7f), rival.transform.position);
    }

    [Fact]
    public void Race_looks_dress_the_rival_at_random_and_the_player_car_from_its_saved_parts()
    {
        PlayerPrefs.SetInt("menuSelectedCar", 1);
        DataService data = Data;
        Cars car = data.GetCars().Single(c => c.Id == 1);
        // Car 1 is saved with rim 2 and decal 1 before the looks script starts, so the player's
        // materials must use those indices.
        car.Rims = 2;
        car.Decals = 1;
        data.Update(car);
        opponentvisuals looks = Scene.Add<opponentvisuals>(10);

        looks.gameObject.SendMessage("Start");

        Assert.Equal(MainCar.hexToColor("D62828"), looks.playercar[1].GetColor("_Color"));
        Assert.Same(looks.playerdecals[1], looks.playerdecal.mainTexture);
        Assert.Same(looks.playerrimsM[2], looks.playerrims.mainTexture);
        Assert.Same(looks.playerrimsB[2], looks.playerrims.GetTexture("_BumpMap"));
        // The rival's rim is random, so its index among the four textures is found first and the
        // bump map must come from the same index.
        int rim = System.Array.IndexOf(looks.rimsM, looks.rims.mainTexture);
        Assert.InRange(rim, 0, 3);
        Assert.Same(looks.rimsB[rim], looks.rims.GetTexture("_BumpMap"));
        Assert.Contains(looks.decal.mainTexture, looks.decals);
        Assert.Equal(new Color(looks.hudColor_R, looks.hudColor_G, looks.hudColor_B, 1f), looks.body.color);
    }
}
