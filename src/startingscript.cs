using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using GoogleMobileAds.Api;



/// <summary>
/// Drives one race: holds both cars frozen through the countdown, tracks their distance to the
/// finish point on two sliders, and pays out cash, stores results in PlayerPrefs and returns to
/// scene 8 when a race ends.
/// </summary>
public class startingscript : MonoBehaviour
{

    public GameObject SoundManager;
    public GameSounds gamesounds;
    public GameObject finishpoint;
    public GameObject opponent;
    public GameObject player;
    public GameObject gameOver;
    public GameObject gameComplete;
    public GameObject gamePause;
    public GameObject control;
    public Slider Player;
    public Slider Opponent;
    public bool winorlose;
    public string currentLevel;
    public int worldIndex;
    public int levelIndex;
    public InterstitialAd interstitial;
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";

    void Start()
    {
        // Unity Ads must be initialized before showunityad can find an ad ready; the interstitial
        // requested at the end of Start is the fallback.
        Advertisement.Initialize(gameId);    //UNITY ADS
		
        currentLevel = Application.loadedLevelName;

        //get statement
        winorlose = false;

        //find gameobjects with specific tag
        player = GameObject.FindGameObjectWithTag("Player");
        opponent = GameObject.FindGameObjectWithTag("Opponent");


        //Sets the constraints
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; // initial stop


        // Both cars stay frozen until release runs, so neither can move during the countdown.
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; //initial stop



        //Gets the distance
        float DistanceFromP2G = Vector3.Distance(player.transform.position, finishpoint.transform.position);
        float DistanceFromO2G = Vector3.Distance(opponent.transform.position, finishpoint.transform.position);


        //set the slider!!!
        Player.maxValue = DistanceFromP2G;
        // Each slider's maximum is that car's starting distance, so a bar starts full and its
        // value falls toward zero as the car nears the finish point.
        Opponent.maxValue = DistanceFromO2G;


        //Get the sound manager
        SoundManager = GameObject.FindGameObjectWithTag("soundmanager");
        gamesounds = SoundManager.GetComponent<GameSounds>();
        // The interstitial is only loaded here; showunityad needs this to have run first or its
        // fallback check has no ad object.
        RequestInterstitial();
        
        // starting length count down timer
        Invoke("onStart", 1.0f);
        
    }
    
    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);
    }
    /// <summary>
    /// Repeats Start's setup one second in, then frees both cars two seconds later, so a race
    /// begins about three seconds after the scene loads.
    /// </summary>
    public void onStart() // this function gets things from the beginning during countdown
    {

        currentLevel = Application.loadedLevelName;

        //get statement
        winorlose = false;

        //find gameobjects with specific tag
        player = GameObject.FindGameObjectWithTag("Player");
        opponent = GameObject.FindGameObjectWithTag("Opponent");


        //Sets the constraints
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; // initial stop


        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; //initial stop



        //Gets the distance
        float DistanceFromP2G = Vector3.Distance(player.transform.position, finishpoint.transform.position);
        float DistanceFromO2G = Vector3.Distance(opponent.transform.position, finishpoint.transform.position);


        //set the slider!!!
        Player.maxValue = DistanceFromP2G;
        Opponent.maxValue = DistanceFromO2G;


        //invoke release function.
        Invoke("release", 2.0f);
    }

    void OnTriggerEnter()
    {

    }

    //Update every frame
    void Update()
    {

        // The cars are looked up by tag again every frame; if either tag has no object, the
        // distance lines below throw.
        player = GameObject.FindGameObjectWithTag("Player");
        opponent = GameObject.FindGameObjectWithTag("Opponent");
        float DistanceFromP2G = Vector3.Distance(player.transform.position, finishpoint.transform.position);

        // Slider value is the remaining distance, measured against the maximum set at the start.
        Player.value = DistanceFromP2G;

        float DistanceFromO2G = Vector3.Distance(opponent.transform.position, finishpoint.transform.position);

        Opponent.value = DistanceFromO2G;


    }

    /// <summary>
    /// Loss path: freezes both cars, adds 2000 to 4999 cash, records "YOU LOST" with that amount as
    /// the score for the results screen, then loads scene 8 two seconds later.
    /// </summary>
    public void _gameOver()
    {
        print("number of calls");
       
        //set constraint
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; // initial stop


        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; //initial stop

        int money = PlayerPrefs.GetInt("cash");
 	    // Random.Range with int arguments excludes the upper bound, so the payout is 2000 to 4999.
 	    int randomnumberG = UnityEngine.Random.Range(2000, 5000);
 	    money = money + randomnumberG;
 	    // The cash key is shared with the garage and results screens, which read it back as the
 	    // running total.
 	    PlayerPrefs.SetInt("cash",money);

        control.SetActive(false); // deactivate the object

        gameOver.SetActive(true);// activate the following object

        //Get the String for win or lose
        PlayerPrefs.SetString("WinStat", "YOU LOST");
        // The results screen shows this score as cash earned, so it is the amount added.
        PlayerPrefs.SetInt("score",randomnumberG);

        gamesounds._fail();

        // Log the game lost event

        Firebase.Analytics.FirebaseAnalytics.LogEvent("Game Lost ");
        showunityad();
        Invoke("LoadSceneMain", 2.0f);
        //After 2 sec load the scene main
    }

    /// <summary>
    /// Win path: pays 10000 to 14999, records it as the score, raises the stored level by one, then
    /// loads scene 8 after two seconds.
    /// </summary>
    public void _gameComplete()
    {
        //set constraint
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; // initial stop


        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; //initial stop

        int money = PlayerPrefs.GetInt("cash");
 	    int randomnumberG = UnityEngine.Random.Range(10000, 15000);
 	    money = money + randomnumberG;
 	    PlayerPrefs.SetInt("cash",money);
        
        gamesounds._won();

        //Get the String for win or lose
        PlayerPrefs.SetString("WinStat", "YOU WON");
        // The same random value is both added to cash and shown as earned, so the two always
        // agree.
        PlayerPrefs.SetInt("score",randomnumberG);
        
        //set next level
        int lev = PlayerPrefs.GetInt("level");
        print("level before ++" + lev);
        lev++;
        print("level after ++" + lev);
        // The level rises by one for each win; a level key not yet set reads as 0, so the first
        // win stores 1.
        PlayerPrefs.SetInt("level",lev);

        control.SetActive(false); // deactivate the object

        gameComplete.SetActive(true);// activate the following object
 
        
        // Log the game won event
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Game Won");
        showunityad();
		Invoke("LoadSceneMain", 2.0f);
        
        //After 2 sec load the scene main
    }

    public void LoadSceneMain()
    {
        // Scene index 8 must be the results screen that StatsClass reads; reordering the build
        // list breaks this.
        SceneManager.LoadScene(8);
    }

    /// <summary>
    /// Pause freezes both cars and hides the controls; resume undoes this through release.
    /// </summary>
    public void _gamePause()
    {
        //set constraint
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; // initial stop


        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll; //initial stop


        //activate pause menu
        gamePause.SetActive(true);

        //disable controls
        control.SetActive(false);
        showunityad();
        
        // log the event of pause
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Game Paused");
    }

    //! This function frees both players from their constraints
    public void release()
    {
        //release
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        // The opponent keeps its Z position and all rotation locked, so it can only move in X and
        // Y, while the player is fully freed.
        opponent.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ; // not stop


        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; //not stop
    }

    //function for home pressed
    public void homePress()
    {
        SceneManager.LoadScene(1);
    }

    //function for resume

    public void resume()
    {
        control.SetActive(true);

        gamePause.SetActive(false);

        release();
    }

    //restart
    public void restart()
    {
       // Reloading the current scene index restarts the race with its countdown.
       SceneManager.LoadScene(Application.loadedLevel);
       Firebase.Analytics.FirebaseAnalytics.LogEvent("Restart level " + Application.loadedLevel.ToString());
    }
    public void rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_PACKAGE_ID");
        // Log the rate US event
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Rate US ");
    }
    
    /// <summary>
    /// An ad shows only when the noads flag is 0; Unity Ads goes first and the AdMob interstitial
    /// is used only if no Unity ad is ready.
    /// </summary>
    public void showunityad()
    {
        int noads = PlayerPrefs.GetInt("noads");
        if(noads == 0)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else if(this.interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
    
    }

}
