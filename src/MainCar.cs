/*
 * Runs the car-selection menu. It loads car rows from the existing1.db database into parallel
 * arrays, shows the selected car's stats and price, lets the player browse, buy and choose cars,
 * and keeps one live preview car in the scene. The arrays, the selectableVehicles prefabs and the
 * paint materials are all indexed by selectedCarIndex, so they have to share one order and length.
 * Cash, the chosen car and the level are kept in PlayerPrefs and reread before decisions. Each
 * browse respawns the preview and then reloads the engine, gear, rim, decal and paint components.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;  
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data;
using System.Globalization;


public class MainCar : MonoBehaviour
{	
    
    public BannerView bannerView;
    public AdRequest request;
    
    public MainEngine mainengine;
    public MainGear maingear;
    public MainRim mainrim;
    public MainDecal maindecal;
    public example mainpaint;
    
    
    
    public Material decal_mat;
    public Material rims_mat;
    /// <summary>
    /// One material per car, indexed by selectedCarIndex; Updcal sets its _Color from the paint
    /// stored in the database.
    /// </summary>
    public Material[] bodycolor;
    /// <summary>
    /// Indexed by each car's decal number from _decals; UpdateDecal puts the chosen texture on
    /// decal_mat.
    /// </summary>
    public Texture[] decal_tex;
    /// <summary>
    /// rims_tex and rims_texB are read with the same rim number from _rims, as the main texture and
    /// the _BumpMap of rims_mat, so both need an entry for every rim number used.
    /// </summary>
    public Texture[] rims_tex;
    public Texture[] rims_texB;
    /// <summary>
    /// Prefabs in the same order as the database rows; its Length sets where nextVehicle and
    /// PrevVehicle wrap around.
    /// </summary>
    public RCC_CarControllerV3[] selectableVehicles;
    
    
    public Text car_name;
    public Text car_price;
    public Text car_maxspeed;
    public Text car_maxtorque;
    public Text car_gears;
    public Text my_Cash;
    
    public Text car_nameG;
    public Text car_maxspeedG;
    public Text car_maxtorqueG;
    public Text car_gearsG;
    public Text my_CashG;
    
    public int coins = 500;
    public int Cash;

    [HideInInspector]
    public int selectedCarIndex;
    [HideInInspector]
    public int selectedBehaviorIndex;
    /// <summary>
    /// Read from PlayerPrefs in Start and saved back unchanged when a car is chosen.
    /// </summary>
    public int level;
    
    public Transform spawner;

    /// <summary>
    /// UpdateButtons toggles select, buy and garagbtn by ownership; popup appears when cash is
    /// short; btnnoads follows the noads preference.
    /// </summary>
    public GameObject select;
    public GameObject buy;
    public GameObject popup;
    public GameObject garagbtn;
    public GameObject btnnoads;

    /// <summary>
    /// Scratch lists that ToCars refills on each load; the rest of the class reads the underscore
    /// arrays copied from them.
    /// </summary>
    [HideInInspector]
    public List<int> Id = new List<int>();

    [HideInInspector]
    public List<string> Name = new List<string>();

    [HideInInspector]
    public List<float> MaxSpeed = new List<float>();

    [HideInInspector]
    public List<int> MaxTorque = new List<int>();

    [HideInInspector]
    public List<int> Gears = new List<int>();
    
    
    [HideInInspector]
    public List<int> Locks = new List<int>();

    [HideInInspector]
    public List<int> Prices = new List<int>();

    [HideInInspector]
    public List<int> Rims = new List<int>();

    [HideInInspector]
    public List<int> Decals = new List<int>();






    //Converting to list while getting data.
    public int[] _id;
    public string[] _names;
    public float[] _maxspeed;
    public int[] _maxtorque;
    public int[] _gears;
    /// <summary>
    /// A true value here means the car is owned and can be selected; ToCars sizes this array
    /// to the car rows and fills it.
    /// </summary>
    public bool[] _lock;
    public int[] _prices;
    public int[] _rims;
    public int[] _decals;



    // Use this for initialization

    //Start Function
    void Start()
    {
        
        RequestBanner();
        
        DataService ds = new DataService("existing1.db");
        IEnumerable<Cars> cars = ds.GetCars();
        
        level = PlayerPrefs.GetInt("level");
        
        // ToCars has to fill the arrays before UpdateButtons and Update index them, and
        // selectedCarIndex has to be read before Spawn instantiates that car.
        ToCars(cars);
        
         

        Cash = PlayerPrefs.GetInt("cash");
        my_Cash.text = string.Empty + Cash;
        // A missing key reads as 0, so the first car is selected by default.
        selectedCarIndex = PlayerPrefs.GetInt("menuSelectedCar");

        UpdateButtons(selectedCarIndex);

        int engine = (from x in ds.GetEngine()
                       where x.E_ID == selectedCarIndex
                      select x).FirstOrDefault().E_ID;

        
        IEnumerable<ENGINELIST> enginelist = ds.GetEngineList().Where(x => x.EL_ID == engine);

        // Spawn runs before the component reloads, the same order nextVehicle and PrevVehicle use.
        Spawn();
        mainengine.ONStart();
        maingear.ONStart();
        mainrim.ONStart();
        maindecal.ONStart();
        mainpaint.StartdbPaint();


    }

    

   /// <summary>
   /// Only builds the banner view and request; the ad is loaded in MenuSelectedCar, just before the
   /// scene change.
   /// </summary>
   private void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
		
		AdSize adSize = new AdSize(250, 250);
        // Create a 250x250 banner at the top right of the screen.
        this.bannerView = new BannerView(adUnitId, adSize, AdPosition.TopRight);
        // Create an empty ad request.
        this.request = new AdRequest.Builder().Build();
        
    }
    /// <summary>
    /// Reloads the car table and cash and respawns the preview like Start, but without the banner,
    /// the level read or the component reloads. The cash value read here is written straight back
    /// unchanged.
    /// </summary>
    public void ONStart()
    {
    	DataService ds = new DataService("existing1.db");
        IEnumerable<Cars> cars = ds.GetCars();
        ToCars(cars);

        Cash = PlayerPrefs.GetInt("cash");
        PlayerPrefs.SetInt("cash",Cash);
        my_Cash.text = string.Empty + Cash;
        selectedCarIndex = PlayerPrefs.GetInt("menuSelectedCar");
        UpdateButtons(selectedCarIndex);
        
        //Spawn each time at a slot/////////

        Spawn();

    }
    
    /// <summary>
    /// Refreshes the car arrays and buttons only, keeping the current selectedCarIndex and the
    /// existing preview car.
    /// </summary>
    public void ONStartNEw()
    {
    	DataService ds = new DataService("existing1.db");
        IEnumerable<Cars> cars = ds.GetCars();
        ToCars(cars);

        UpdateButtons(selectedCarIndex);

    }

    /// <summary>
    /// Rebuilds every per-car array from the query result in row order, so index i in each array
    /// describes the same car. The lists are cleared first; without that, a second load would
    /// append a second copy of every car.
    /// </summary>
    private void ToCars(IEnumerable<Cars> cars)
    {

        Id.Clear();
        Name.Clear();
        MaxSpeed.Clear();
        MaxTorque.Clear();
        Gears.Clear();
        Locks.Clear();
        Prices.Clear();
        Rims.Clear();
        Decals.Clear();


        foreach (var c in cars)
        {
            //get values
            Id.Add(c.Id);
            Name.Add(c.Name);
            MaxSpeed.Add(c.MaxSpeed);
            MaxTorque.Add(c.MaxTorque);
            Gears.Add(c.Gears);
            Prices.Add(c.Price);
            Rims.Add(c.Rims);
            Decals.Add(c.Decals);
            Locks.Add(c.Locks);

        }

        //convert to array
        _id = Id.ToArray();
        _names = Name.ToArray();
        _maxspeed = MaxSpeed.ToArray();
        _maxtorque = MaxTorque.ToArray();
        _gears = Gears.ToArray();
        _prices = Prices.ToArray();
        _rims = Rims.ToArray();
        _decals = Decals.ToArray();
        //convert from int to bool
        _lock = new bool[Locks.Count];
        for (int i = 0; i < Locks.Count; i++)
        {
            _lock[i] = Convert.ToBoolean(Locks[i]);
        }
    }

    
    
    private void ToConsole(string msg)
    {
        Debug.Log(msg);
    }



    /// <summary>
    /// Buys the selected car when saved cash covers its price. Cash is reduced and saved, the price
    /// becomes 0, the car is marked owned, and the whole row is written back. Example: cash 12000
    /// and price 8000 leave 4000. When cash is short, only the popup is shown.
    /// </summary>
    public void BuyCar()
    {
        //Access the cash
        DataService ds = new DataService("existing1.db");
        Cash = PlayerPrefs.GetInt("cash");
        if (Cash >= _prices[selectedCarIndex])
        {

            //decreace the cash
            Cash = Cash - _prices[selectedCarIndex];

            //change the cost of car
            _prices[selectedCarIndex] = 0;

            //Update the cash to storage
            PlayerPrefs.SetInt("cash", Cash);
            car_price.text = string.Empty + Cash;
            print("the value of cash " + Cash);
            _lock[selectedCarIndex] = true;

            Cars p = new Cars();
            p.Name = _names[selectedCarIndex];
            // The price is already 0 here, so the stored row records the car as free as well as
            // owned.
            p.Price = _prices[selectedCarIndex];
            p.Locks = Convert.ToInt32(_lock[selectedCarIndex]);
            p.Decals = _decals[selectedCarIndex];
            p.Gears = _gears[selectedCarIndex];
            p.MaxSpeed = _maxspeed[selectedCarIndex];
            p.MaxTorque = _maxtorque[selectedCarIndex];
            p.Rims = _rims[selectedCarIndex];
            // The row is keyed by selectedCarIndex, so the database Ids are treated as equal to
            // array positions.
            p.Id = selectedCarIndex;
            ds.Update(p);


            // Refreshing the buttons swaps Buy for Select and shows the garage button now that the
            // car is owned.
            UpdateButtons(selectedCarIndex);
            Firebase.Analytics.FirebaseAnalytics.LogEvent("Car_Bought " +_names[selectedCarIndex]);
        }

        else
        {
            popup.SetActive(true);
        }

    }


    //Update every frame
    void Update()
    {
        // Rewrites every label from the arrays each frame, so purchases and browsing show up
        // without separate refresh calls. The frame also reapplies the rim and decal textures and
        // the no-ads button state.
        car_name.text = string.Empty + _names[selectedCarIndex];
        car_price.text = string.Empty + _prices[selectedCarIndex] + " $";
        car_maxspeed.text = string.Empty + _maxspeed[selectedCarIndex] + " Km/H";
        car_maxtorque.text = string.Empty + _maxtorque[selectedCarIndex] + " BHP";
        car_gears.text = string.Empty + _gears[selectedCarIndex] + " Forward";

        car_nameG.text = string.Empty + _names[selectedCarIndex];
        
        car_maxspeedG.text = string.Empty + _maxspeed[selectedCarIndex] + " Km/H";
        car_maxtorqueG.text = string.Empty + _maxtorque[selectedCarIndex] + " BHP";
        car_gearsG.text = string.Empty + _gears[selectedCarIndex] + " Forward";

        my_CashG.text = string.Empty + Cash;
        
        

        //change colors 
        
         UpdateRims();

         UpdateDecal();

        // A noads value of 0, including a missing key, keeps the no-ads button visible; any other
        // value hides it.
        int noads = PlayerPrefs.GetInt("noads");
        if(noads == 0)
        {
            btnnoads.SetActive(true);
        }
        else
        {
            btnnoads.SetActive(false);
        }

    }

    /// <summary>
    /// Shows Select and the garage button for an owned car and only Buy for a locked one. For owned
    /// cars it also zeroes the in-memory price, so the price label reads 0.
    /// </summary>
    public void UpdateButtons(int a)
    {
        Cash = PlayerPrefs.GetInt("cash");
        my_Cash.text = string.Empty + Cash;
        if (_lock[a])
        {
            select.SetActive(true);
            buy.SetActive(false);
            garagbtn.SetActive(true);
            _prices[a] = 0;
        }

        if (!_lock[a])
        {
            buy.SetActive(true);
            select.SetActive(false);
            garagbtn.SetActive(false);
        }
    }

    //Function for next vehicle
    public void nextVehicle(int index)
    {
        // Hides the insufficient-cash popup from an earlier failed purchase.
        popup.SetActive(false);
        // Steps forward by index unless on the last prefab, where it wraps to 0; with 5 prefabs,
        // index 4 goes back to 0.
        if (selectedCarIndex < selectableVehicles.Length - 1)
        {
            selectedCarIndex += index;
            UpdateButtons(selectedCarIndex);
            Spawn();

        }
        else
        {
            selectedCarIndex = 0;
            UpdateButtons(selectedCarIndex);
            Spawn();
        }
        
        

        mainengine.ONStart();
        maingear.ONStart();
        mainrim.ONStart();
        maindecal.ONStart();
        mainpaint.StartdbPaint();



    }

    //function for previous vehicle
    public void PrevVehicle(int index)
    {
        popup.SetActive(false);
        // Steps back by index from any position above 0 and wraps from 0 to the last prefab; with
        // 5 prefabs, 0 goes to 4.
        if (selectedCarIndex > 0)
        {
            selectedCarIndex -= index;
            UpdateButtons(selectedCarIndex);
            Spawn();
        }
        else
        {
            selectedCarIndex = selectableVehicles.Length - 1;
            UpdateButtons(selectedCarIndex);
            Spawn();
        }
        

       
        mainengine.ONStart();
        maingear.ONStart();
        mainrim.ONStart();
        maindecal.ONStart();
        mainpaint.StartdbPaint();
    }

    //function for SELECT
    public void SelectVehicle(int index)
    {
        // Only sets the index; buttons and the preview are not refreshed here, though Update
        // relabels on the next frame.
        selectedCarIndex = index;
    }





    //function to spawn a vehicle at the set transform
    public void Spawn()
    {
        // Sets the paint on the selected car's material before the new preview is created.
        Updcal();
        RCC_CarControllerV3[] allVehicles = FindObjectsOfType<RCC_CarControllerV3>();
        Vector3 position = new Vector3();
        Quaternion rotation = new Quaternion();
        GameObject player;



        // Copies the pose of the first car with canControl set, so a swapped car appears where the
        // previous preview stood.
        if (allVehicles != null && allVehicles.Length > 0)
        {

            foreach (var item in allVehicles)
            {
                if (item.canControl)
                {
                    position = item.transform.position;
                    rotation = item.transform.rotation;
                    break;
                }
            }

        }

        // If no controllable car was found, the position stays at zero and the spawner's pose is
        // used, but only when an RCC_Camera exists. A car sitting exactly at the origin also takes
        // this path.
        if (position == Vector3.zero && FindObjectOfType<RCC_Camera>())
        {
            position = spawner.transform.position;
            rotation = spawner.transform.rotation;
        }

        // Clearing x and z tilt gives the yaw-only rotation the car is placed with.
        rotation.x = 0f;
        rotation.z = 0f;



        // Every controllable car is destroyed, not only the one whose pose was copied, so a single
        // preview remains.
        for (int i = 0; i < allVehicles.Length; i++)
        {
            if (allVehicles[i].canControl)
            {
                Destroy(allVehicles[i].gameObject);
            }
        }

        // Vector3.up places the new car one unit above the copied position.
        player = (GameObject)Instantiate(selectableVehicles[selectedCarIndex].gameObject, position + Vector3.up, rotation);
        // Marking it controllable lets the next Spawn find its pose and replace it.
        player.GetComponent<RCC_CarControllerV3>().canControl = true;



        // Hands the new car to the camera when one is present.
        if (FindObjectOfType<RCC_Camera>())
        {
            FindObjectOfType<RCC_Camera>().SetPlayerCar(player);
        }

    }

    //function to change the scene after selecting a car
    public void MenuSelectedCar()
    {
        // Only owned cars go ahead. The choice, level and name are saved for later scenes, the
        // banner is loaded, and scene 2 loads 15.5 seconds later. Invoke finds LoadScene by its
        // name string, so renaming that method would silently break the delay.
        if (_lock[selectedCarIndex])
        {
            PlayerPrefs.SetInt("menuSelectedCar", selectedCarIndex);

            PlayerPrefs.SetInt("level", level);
            
            PlayerPrefs.SetString("carName", _names[selectedCarIndex]);
            
            //Log car selection firebase
            Firebase.Analytics.FirebaseAnalytics.LogEvent("Car_Selected " + _names[selectedCarIndex]);
            
            bannerView.LoadAd(request);
            Invoke("LoadScene", 15.5f);
        }
        else
        {
            print("please buy this car bhookay");
        }
        
        
    }
    public void LoadScene()
    {
        // SceneManager.LoadScene finishes the switch later in the frame, so this object still
        // exists when the banner is destroyed.
        SceneManager.LoadScene(2);
        bannerView.Destroy();
    }
    
    
    //update RIMS
    public void UpdateRims()
    {
        // The car's rim number picks matching entries from both rim arrays; a _rims value of 2
        // uses rims_tex[2] as the main texture and rims_texB[2] as the normal map.
        int a = _rims[selectedCarIndex];
       
        
        rims_mat.mainTexture = rims_tex[a];
        rims_mat.SetTexture("_BumpMap", rims_texB[a]);
        

    }
    
    
    //update decals
    public void UpdateDecal()
    {	
    	
        // The car's decal number indexes decal_tex; a number past the array's end throws.
        int a = _decals[selectedCarIndex];
        decal_mat.mainTexture = decal_tex[a];
           
        
    }
    
    public void Updcal()
    {
        
         // Finds the paint row whose carpaint_id equals selectedCarIndex and applies its hex
         // string to that car's material as _Color.
         DataService ds = new DataService("existing1.db");
        
        string paint = (from x in ds.GetCarPaint()
                       where x.carpaint_id == selectedCarIndex
                      select x).FirstOrDefault().car_paint;
        
            bodycolor[selectedCarIndex].SetColor("_Color", hexToColor(paint));
    
    }
    /// <summary>
    /// Strips any 0x or # prefix, then reads two hex digits each for red, green and blue, and reads
    /// alpha only when eight digits remain. For example, "#FF8000" gives r 255, g 128, b 0 and a
    /// 255.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace ("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace ("#", "");//in case the string is formatted #FFFFFF
        byte a = 255;//assume fully visible unless specified in hex
        byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);
        //Only use alpha if the string has enough characters
        if(hex.Length == 8){
            a = byte.Parse(hex.Substring(6,2), NumberStyles.HexNumber);
        }
        // Color32 converts to Color by scaling each byte to the 0 to 1 range, so 128 becomes about
        // 0.5.
        return new Color32(r,g,b,a);
    }
    
    
    
    
     ///////////////////BUTTONS///////////////////
    	public void rateus()
    	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE_ID");
        // Log the rate US event
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Rate US ");
    	}
    
    

    	public void moregames()
    	{
    		// Like rateus, this opens a store page and then records a fixed-name Firebase event.
    		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
   
        	// Log the moregames event
        	Firebase.Analytics.FirebaseAnalytics.LogEvent("moregames ");
    	}


}
