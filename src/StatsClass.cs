/*
 * Shows the last race's results from PlayerPrefs: the car name, the level, the win or loss text,
 * the cash just earned (the score key) and the total cash. A banner ad loads on start and again
 * when the player heads back to the menu. Heading back opens a popup and loads scene 1 after 12.5
 * seconds.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StatsClass : MonoBehaviour
{
    public BannerView bannerView;
    public AdRequest request;
  public Text Car_Name;
  public Text Level_Name;
  public Text Cash_Earned;
  public Text Total_Cash;
  public Text Status;
  public GameObject popup;



    //Start Function
    void Start()
    {
        RequestBanner();
        
        Car_Name.text = PlayerPrefs.GetString("carName");
      	Level_Name.text = PlayerPrefs.GetInt("level").ToString();
      	Status.text = PlayerPrefs.GetString("WinStat");
      	Cash_Earned.text = PlayerPrefs.GetInt("score").ToString();
      	
      	Total_Cash.text = PlayerPrefs.GetInt("cash").ToString();
        
        
    }
   private void RequestBanner()
    {
        string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
		
		AdSize adSize = new AdSize(250, 250);
        // Create a 250x250 banner at the top right of the screen.
        this.bannerView = new BannerView(adUnitId, adSize, AdPosition.TopRight);
        // Create an empty ad request.
        this.request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }
    //Update every frame
    void Update()
    {
        
    }


    public void MainMenu()
    {
    	popup.SetActive(true);
    	this.bannerView.LoadAd(request);
        // Invoke finds LoadMainMenu by its name string, so renaming that method would silently
        // break the delayed load.
        Invoke("LoadMainMenu", 12.5f);
    }
    
    public void LoadMainMenu()
    {
        SceneManager.LoadScene(1);
        this.bannerView.Destroy();
    }
    
    
}
