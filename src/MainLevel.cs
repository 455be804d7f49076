/*
 * Runs the level selection screen: it shows a banner ad, cycles through five levels, buys locked
 * ones with cash kept in PlayerPrefs and loads the chosen level's scene. Ownership lives in _lock
 * and is saved as a serialized string under "Player Data". The prices, names, levelnum and
 * levelPics arrays are all indexed by levelIndex.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Firebase.Analytics;

public class MainLevel : MonoBehaviour {


	public BannerView bannerView;
	public AdRequest request;


	public int Cash;
	public GameObject select;
	public GameObject buy;
	public GameObject levelpopup;
	public GameObject loading;
	public GameObject[] levelPics;

	public Text engine_name;
	public Text price;
	public Text cash;
	public bool[] _lock = new bool[5];
	public int[] prices = {0, 50000, 60000,70000,80000};
	/// <summary>
	/// Build indices passed to SceneManager.LoadScene, one per level.
	/// </summary>
	public int[] levelnum = {3,4,5,6,7};
	public string[] names = {"", "Jeep CJ-5", "Toyota Hilux", "Toyota FJ-40", "Mitsubishi Pajero" };
	public int levelIndex;

	void Start ()
	{
		  RequestBanner();
		Cash = PlayerPrefs.GetInt ("cash");
		// Writing back the value just read stores 0 under "cash" when the key is missing, since
		// GetInt defaults to 0.
		PlayerPrefs.SetInt ("cash", Cash);
		cash.text = string.Empty + Cash;
		levelIndex = PlayerPrefs.GetInt("levelindex");
		// These calls see _lock as it stands before the saved copy below replaces it.
		UpdateButtons ();
		Spawn ();


		string loadString = PlayerPrefs.GetString("Player Data");
		var bf2 = new BinaryFormatter();

		// Loads the ownership saved by BuyCar and immediately writes the same array back.
		_lock = bf2.DeserializeFromString<bool[]>(loadString);
		string saveString = bf2.SerializeToString(_lock);
		PlayerPrefs.SetString("Player Data", saveString);


	}

    private void RequestBanner()     
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; 
        AdSize adSize = new AdSize(250, 250);   

        this.bannerView = new BannerView(adUnitId, adSize, AdPosition.TopRight);   

        this.request = new AdRequest.Builder().Build();   

        this.bannerView.LoadAd(this.request);   
    }

	// Update is called once per frame
	void Update ()
	{
		UpdateButtons ();
		// Shows BUY followed by the price with no space; for owned levels UpdateButtons has
		// already set the price to 0.
		price.text = "BUY" + prices[levelIndex];
		engine_name.text = names [levelIndex];

	}

	public void BuyCar()
	{
		Cash = PlayerPrefs.GetInt ("cash");
		if (Cash >= prices[levelIndex]) {
			Cash -= prices[levelIndex];

			PlayerPrefs.SetInt ("cash", Cash);
			price.text = string.Empty + Cash;
			_lock [levelIndex] = true;
			var bf2 = new BinaryFormatter ();
			string saveString = bf2.SerializeToString (_lock);
			PlayerPrefs.SetString ("Player Data", saveString);
			FirebaseAnalytics.LogEvent("Level_Bought " + names[levelIndex]);
		}
		else {
			levelpopup.SetActive (true);
		}
	}
	/// <summary>
	/// Saves the chosen index so the next Start resumes on it, then loads the scene 12.5 seconds
	/// later through Invoke while the loading overlay is shown.
	/// </summary>
	public void SelectLevel () {
		loading.SetActive (true);
		FirebaseAnalytics.LogEvent("Level_Selected " + names[levelIndex]);
		bannerView.LoadAd(request);
		PlayerPrefs.SetInt ("levelindex", levelIndex);
		Invoke ("LoadLevel", 12.5f);
	}

	public void LoadLevel()
	{

		SceneManager.LoadScene (levelnum[levelIndex]);
		bannerView.Destroy();
	}

	public void nextEngine(int index)
	{
		levelpopup.SetActive (false);
		if (levelIndex < (names.Length-1)) {
			levelIndex+=index;
			Spawn ();
		} else {
			levelIndex=0;
			Spawn ();
		}


	}

	public void PrevEngine(int index)
	{
		levelpopup.SetActive (false);
		if (levelIndex > 0) {
			levelIndex-=index;
			Spawn ();
		} else {
			levelIndex = names.Length-1;
			Spawn ();
		}


	}

	public void UpdateButtons()
	{
		Cash = PlayerPrefs.GetInt ("cash");
		cash.text = string.Empty+Cash;
		if (_lock [levelIndex]) {  

			select.SetActive (true);
			buy.SetActive (false);
			// Zeroing the price makes owned levels display as BUY0 and cost nothing afterward.
			prices [levelIndex] = 0;
		}
		if (!_lock [levelIndex]) {
			
			buy.SetActive (true);
			select.SetActive (false);
		}
	}

	public void Spawn()
	{
		for (int i = 0; i < levelPics.Length; i++) {
			levelPics [i].SetActive (false);
		}
		levelPics [levelIndex].SetActive (true);
	}

	public void BackButton()
	{
		SceneManager.LoadScene (0);
	}
}
