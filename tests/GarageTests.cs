/*
 * Drives the garage screens through MainCar and its engine, gear, rim and decal screens, plus the
 * level and paint screens, checking what they show, what they save to PlayerPrefs and the
 * existing1.db rows read back through Data. Play's constructor gives each test an empty scene,
 * cleared PlayerPrefs and a fresh persistent folder, so the database starts from its first-copy
 * state every time. Prefs and poses that Start reads are set before StartGarage or the Start
 * message. Part prices are never read directly: they follow from the cash before and after each
 * purchase.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    static GameObject PlayerCar()
    {
        // The spawned car is reached through the camera's playerCar, so these checks rely on the
        // spawn handing the car to the RCC_Camera.
        return Object.FindObjectOfType<RCC_Camera>().playerCar;
    }

    [Fact]
    public void First_start_copies_the_database_and_shows_the_selected_car()
    {
        // Both prefs are read during Start, so they are set before Build and the Start message.
        PlayerPrefs.SetInt("cash", 700);
        PlayerPrefs.SetInt("menuSelectedCar", 1);
        MainCar garage = Garage.Build();
        garage.spawner.position = new Vector3(5f, 0f, 2f);
        garage.spawner.rotation = new Quaternion(0.1f, 0.6f, 0.2f, 0.8f);
        Scene.Send("Start");
        Scene.Send("Update");

        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "existing1.db")));
        Assert.Equal(new[] { "Badger", "25000 $", "210 Km/H", "220 BHP", "6 Forward", "700" },
            new[] { garage.car_name, garage.car_price, garage.car_maxspeed, garage.car_maxtorque, garage.car_gears, garage.my_Cash }.Select(t => t.text));
        // Car 1 is not owned in a fresh database, so buy shows and select is hidden; the no-ads
        // button shows while noads is still 0.
        Assert.Equal(new[] { true, false, false, true }, new[] { garage.buy, garage.select, garage.garagbtn, garage.btnnoads }.Select(b => b.activeSelf));
        // noads is read on Update too: one more Update after setting it hides the button.
        PlayerPrefs.SetInt("noads", 1);
        Scene.Send("Update");
        Assert.False(garage.btnnoads.activeSelf);
        GameObject car = PlayerCar();
        Assert.Equal("Car 1(Clone)", car.name);
        Assert.True(car.GetComponent<RCC_CarControllerV3>().canControl);
        // Worked pose: the spawner at (5, 0, 2) gives the car (5, 1, 2), one unit higher, and of
        // the rotation (0.1, 0.6, 0.2, 0.8) only y and w survive.
        Assert.Equal(new Vector3(5f, 1f, 2f), car.transform.position);
        Assert.Equal((0f, 0.6f, 0f, 0.8f), (car.transform.rotation.x, car.transform.rotation.y, car.transform.rotation.z, car.transform.rotation.w));
        Assert.Equal(MainCar.hexToColor("D62828"), garage.bodycolor[1].GetColor("_Color"));
        Assert.Same(garage.rims_tex[0], garage.rims_mat.mainTexture);
        Assert.Same(garage.rims_texB[0], garage.rims_mat.GetTexture("_BumpMap"));
        Assert.Same(garage.decal_tex[0], garage.decal_mat.mainTexture);
    }

    [Fact]
    public void Browsing_cars_wraps_both_ways_respawns_and_reloads_the_parts()
    {
        // A fresh garage starts on car 0, so one step back wraps to index 2, the last of three
        // cars, and one step forward from there wraps to 0.
        MainCar garage = StartGarage();

        garage.PrevVehicle(1);
        Assert.Equal(2, garage.selectedCarIndex);
        Assert.Equal("Car 2(Clone)", PlayerCar().name);
        // After a respawn exactly one controller may take input, so the previous car must not stay
        // controllable.
        Assert.Single(Object.FindObjectsOfType<RCC_CarControllerV3>(), c => c.canControl);
        // Changing car reloads every part screen's lists; these are car 2's rows, unlike car 0's
        // engine powers 150, 200, 250 checked below.
        Assert.Equal(new[] { 300, 350, 400 }, garage.mainengine._enginepowers);
        Assert.Equal(new[] { 240, 260 }, garage.maingear._gearspeed);
        Assert.Equal(new[] { 6, 7, 8 }, garage.mainrim._rimsRl_id);
        Assert.Equal(new[] { 6, 7, 8 }, garage.maindecal._decalRl_id);
        Assert.Equal(MainCar.hexToColor("1E88E5"), new CarVisuals().GetBodyColor());
        Assert.True(garage.buy.activeSelf);

        garage.nextVehicle(1);
        Assert.Equal(0, garage.selectedCarIndex);
        Assert.Equal("Car 0(Clone)", PlayerCar().name);
        Assert.Equal(new[] { 150, 200, 250 }, garage.mainengine._enginepowers);
        Assert.True(garage.select.activeSelf);
    }

    [Fact]
    public void Buying_a_car_pays_and_saves_it_owned_or_shows_the_popup()
    {
        PlayerPrefs.SetInt("cash", 30000);
        MainCar garage = StartGarage();

        garage.nextVehicle(1);
        // Car 1 shows 25000 in the first test, so buying it from 30000 leaves 5000; its saved row
        // then holds Locks 1 and Price 0, and select replaces buy.
        garage.BuyCar();
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Cars bought = Data.GetCars().Single(c => c.Id == 1);
        Assert.Equal((1, 0, "Badger"), (bought.Locks, bought.Price, bought.Name));
        Assert.True(garage.select.activeSelf);

        // Car 2 cannot be paid from the 5000 left: the popup opens, cash stays 5000 and its row
        // keeps Locks 0.
        garage.nextVehicle(1);
        garage.BuyCar();
        Assert.True(garage.popup.activeSelf);
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, Data.GetCars().Single(c => c.Id == 2).Locks);
    }

    [Fact]
    public void Racing_an_owned_car_stores_it_and_loads_the_race_a_locked_one_does_nothing()
    {
        PlayerPrefs.SetInt("cash", 60000);
        PlayerPrefs.SetInt("level", 3);
        MainCar garage = StartGarage();
        garage.PrevVehicle(1);

        // Racing a car that is not owned does nothing even after 16 seconds: no scene loads and no
        // carName is saved.
        garage.MenuSelectedCar();
        Time.Advance(16f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal("", PlayerPrefs.GetString("carName"));

        garage.BuyCar();
        garage.MenuSelectedCar();
        Assert.Equal((2, 3, "Heron"), (PlayerPrefs.GetInt("menuSelectedCar"), PlayerPrefs.GetInt("level"), PlayerPrefs.GetString("carName")));
        // The race scene loads between 15 and 15.5 seconds after the call: nothing at 15, scene 2
        // by 15.5.
        Time.Advance(15f);
        Assert.Equal(0, Application.loadedLevel);
        Time.Advance(0.5f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Engines_list_buy_and_select()
    {
        PlayerPrefs.SetInt("cash", 6000);
        MainCar garage = StartGarage();
        MainEngine engines = garage.mainengine;
        Assert.Equal(new[] { "Stock", "Sport", "Race" }, engines._enginenames);

        engines.nextEngine(1);
        // 6000 leaves 1000, so engine 1 costs 5000; its row is renamed Owned, unlocked and priced
        // 0.
        engines.BuyEngine();
        Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
        ENGINELIST row = Data.GetEngineList().Single(e => e.L_ID == 1);
        Assert.Equal(("Owned", 1, 0, 0), (row.engine_names, row.engine_lock, row.engine_price, row.EL_ID));

        engines.SelectEngine();
        // Selecting engine 1 writes its power, 200 from the 150, 200, 250 list, as car 0's
        // MaxTorque both in the database and in MainCar's _maxtorque.
        Assert.Equal(200, Data.GetCars().Single(c => c.Id == 0).MaxTorque);
        Assert.Equal(200, garage._maxtorque[0]);

        // A scene whose lock array holds fewer entries than the car has engines.
        engines._enginelock = new bool[1];
        // ONStart rebuilds the lock array to one entry per engine; stock engine 0 and bought
        // engine 1 read as owned, engine 2 as locked.
        engines.ONStart();
        Assert.Equal(new[] { true, true, false }, engines._enginelock);
    }

    [Fact]
    public void Gearboxes_list_buy_and_select()
    {
        PlayerPrefs.SetInt("cash", 6000);
        MainCar garage = StartGarage();
        MainGear gears = garage.maingear;
        Assert.Equal(new[] { "Stock", "Close ratio" }, gears._gearnames);

        gears.nextgear(1);
        // 6000 leaves 2000, so gearbox 1 costs 4000.
        gears.Buygear();
        Assert.Equal(2000, PlayerPrefs.GetInt("cash"));
        GEARLIST row = Data.GetGearList().Single(g => g.GL_ID == 1);
        Assert.Equal(("Owned", 1, 0, 0), (row.gear_names, row.gear_lock, row.gear_price, row.GearL_ID));

        gears.Selectgear();
        Assert.Equal(200f, Data.GetCars().Single(c => c.Id == 0).MaxSpeed);
        Assert.Equal(200f, garage._maxspeed[0]);
    }

    [Fact]
    public void Rims_list_buy_and_select_and_the_garage_shows_them()
    {
        PlayerPrefs.SetInt("cash", 6000);
        MainCar garage = StartGarage();
        MainRim rims = garage.mainrim;
        Assert.Equal(new[] { "Steel", "Alloy", "Spoke" }, rims._rimsnames);

        rims.nextgear(1);
        // 6000 leaves 4000, so rim 1 costs 2000.
        rims.BUYRIM();
        Assert.Equal(4000, PlayerPrefs.GetInt("cash"));
        RIMSLIST row = Data.GetRIMSLIST().Single(r => r.RL_ID == 1);
        Assert.Equal(("Owned", 1, 0, 0, 1), (row.rims_name, row.rims_lock, row.rims_price, row.Car_ID, row.rims_number));

        rims.SelectRim();
        // The garage material is checked after an Update, once car 0's Rims holds 1.
        Scene.Send("Update");
        Assert.Equal(1, Data.GetCars().Single(c => c.Id == 0).Rims);
        Assert.Same(garage.rims_tex[1], garage.rims_mat.mainTexture);
    }

    [Fact]
    public void Decals_list_buy_and_select_and_the_garage_shows_them()
    {
        PlayerPrefs.SetInt("cash", 6000);
        MainCar garage = StartGarage();
        MainDecal decals = garage.maindecal;
        Assert.Equal(new[] { "Plain", "Stripes", "Flames" }, decals._decalnames);

        decals.nextdecal(1);
        // 6000 leaves 5000, so decal 1 costs 1000.
        decals.BUYDECAL();
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        DECALLISTNEW row = Data.GetDecalLISTNEW().Single(d => d.DecalL_ID == 1);
        Assert.Equal(("Owned", 1, 0, 0, 1), (row.decal_name, row.decal_lock, row.decal_price, row.Car_ID, row.decal_number));

        decals.SelectDecal();
        Scene.Send("Update");
        Assert.Equal(1, Data.GetCars().Single(c => c.Id == 0).Decals);
        Assert.Same(garage.decal_tex[1], garage.decal_mat.mainTexture);

        // As with engines, a one-entry lock array is rebuilt to three decals with 0 and 1 owned.
        decals._decallock = new bool[1];
        decals.ONStart();
        Assert.Equal(new[] { true, true, false }, decals._decallock);
    }

    [Fact]
    public void Paint_of_the_selected_car_becomes_the_body_colour()
    {
        // A bare MainCar supplies only the selected index; StartdbPaint must give car 2 the same
        // body colour that browsing to it gives.
        example paint = Scene.Add<example>();
        paint.maincar = Scene.Add<MainCar>();
        paint.maincar.selectedCarIndex = 2;

        paint.StartdbPaint();

        Assert.Equal(MainCar.hexToColor("1E88E5"), new CarVisuals().GetBodyColor());
    }

    [Fact]
    public void Decal_preview_starts_at_the_garage_cars_decal_and_stays_in_bounds()
    {
        MainCar garage = StartGarage();
        garage.maindecal.Prevdecal(1);
        garage.maindecal.SelectDecal();
        decalstexture preview = Scene.Add<decalstexture>(3);
        preview.car = garage;

        // The preview opens on the saved decal 2; next cannot pass the last texture, and three
        // steps back stop at 0, which Update then shows.
        preview.gameObject.SendMessage("Start");
        Assert.Same(preview.decalstextures[2], preview.decals.mainTexture);
        preview.next();
        Assert.Equal(2, preview.decalsindex);
        preview.prev();
        preview.prev();
        preview.prev();
        preview.gameObject.SendMessage("Update");
        Assert.Equal(0, preview.decalsindex);
        Assert.Same(preview.decalstextures[0], preview.decals.mainTexture);
    }

    [Fact]
    public void Every_part_and_level_screen_wraps_both_ways()
    {
        MainCar garage = StartGarage();
        MainLevel levels = Scene.Add<MainLevel>(5);

        garage.mainengine.PrevEngine(1);
        garage.maingear.Prevgear(1);
        garage.mainrim.Prevgear(1);
        garage.maindecal.Prevdecal(1);
        levels.PrevEngine(1);
        // Worked wrap from index 0: three engines, rims and decals give 2, two gearboxes give 1
        // and five levels give 4.
        Assert.Equal(new[] { 2, 1, 2, 2, 4 }, new[] { garage.mainengine.selectedEngineIndex, garage.maingear.selectedgearIndex, garage.mainrim.selectedrimIndex, garage.maindecal.selecteddecalindex, levels.levelIndex });
        Assert.True(garage.mainengine.enginePics[2].activeSelf);
        Assert.True(levels.levelPics[4].activeSelf);

        garage.mainengine.nextEngine(1);
        garage.maingear.nextgear(1);
        garage.mainrim.nextgear(1);
        garage.maindecal.nextdecal(1);
        levels.nextEngine(1);
        // One step forward from each last index wraps every screen back to 0 and hides engine
        // picture 2 again.
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { garage.mainengine.selectedEngineIndex, garage.maingear.selectedgearIndex, garage.mainrim.selectedrimIndex, garage.maindecal.selecteddecalindex, levels.levelIndex });
        Assert.False(garage.mainengine.enginePics[2].activeSelf);
    }

    [Fact]
    public void Too_little_cash_on_every_part_and_level_shows_the_popup_and_charges_nothing()
    {
        PlayerPrefs.SetInt("cash", 900);
        MainCar garage = StartGarage();
        MainLevel levels = Scene.Add<MainLevel>(5);
        garage.mainengine.nextEngine(1);
        garage.maingear.nextgear(1);
        garage.mainrim.nextgear(1);
        garage.maindecal.nextdecal(1);
        levels.nextEngine(1);

        // 900 cannot pay for entry 1 on any screen, so every buy fails: cash stays 900, each popup
        // opens, no lock flips and the engine row stays locked.
        garage.mainengine.BuyEngine();
        garage.maingear.Buygear();
        garage.mainrim.BUYRIM();
        garage.maindecal.BUYDECAL();
        levels.BuyCar();

        Assert.Equal(900, PlayerPrefs.GetInt("cash"));
        Assert.All(new[] { garage.mainengine.enginepopup, garage.maingear.gearpopup, garage.mainrim.rimspopup, garage.maindecal.decalpopup, levels.levelpopup }, p => Assert.True(p.activeSelf));
        Assert.Equal(new[] { false, false, false, false, false }, new[] { garage.mainengine._enginelock[1], garage.maingear._gearlock[1], garage.mainrim._rimslock[1], garage.maindecal._decallock[1], levels._lock[1] });
        Assert.Equal(0, Data.GetEngineList().Single(e => e.L_ID == 1).engine_lock);
    }

    [Fact]
    public void Levels_are_bought_saved_and_selected()
    {
        PlayerPrefs.SetInt("cash", 60000);
        MainLevel levels = Scene.Add<MainLevel>(5);
        levels.gameObject.SendMessage("Start");
        levels.nextEngine(1);

        // 60000 leaves 10000, so level 1 costs 50000.
        levels.BuyCar();
        Assert.Equal(10000, PlayerPrefs.GetInt("cash"));
        // A second level screen reads the lock the first one saved and offers select for it on
        // Update.
        MainLevel again = Scene.Add<MainLevel>(5);
        again.gameObject.SendMessage("Start");
        Assert.True(again._lock[1]);
        again.nextEngine(1);
        again.gameObject.SendMessage("Update");
        Assert.True(again.select.activeSelf);

        // Selecting shows loading, saves levelindex 1 and loads scene 4 by 12.5 seconds;
        // BackButton returns to scene 0.
        levels.SelectLevel();
        Assert.True(levels.loading.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("levelindex"));
        Time.Advance(12.5f);
        Assert.Equal(4, Application.loadedLevel);
        levels.BackButton();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Data_calls_no_screen_reaches_read_and_save_rows()
    {
        // Data builds a new DataService on each access, so the reads below see only what reached
        // the file.
        DataService data = Data;
        DecalLIST decal = data.GetDecalList().Single(d => d.DL_ID == 2);
        decal.decal_lock = 1;
        data.UpdateDecalList(decal);
        CarPaint paint = data.GetCarPaint().Single(p => p.carpaint_id == 1);
        paint.car_paint = "#102030";
        data.UpdatePaint(paint);

        Assert.Equal(1, Data.GetDecalList().Single(d => d.DL_ID == 2).decal_lock);
        Assert.Equal("#102030", Data.GetCarPaint().Single(p => p.carpaint_id == 1).car_paint);
        Assert.Equal(new[] { 0, 1, 2 }, Data.GetOpponentCars().Select(o => o.level));
    }
}
