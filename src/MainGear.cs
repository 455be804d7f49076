/*
 * Handles the gear shop for the car selected in MainCar, following the same pattern as the engine
 * and decal shops. ONStart loads the GEARLIST rows whose GearL_ID equals the car index into
 * parallel arrays addressed by selectedgearIndex. Buying deducts the price from the PlayerPrefs
 * cash and rewrites the row as owned. Selecting stores the gear's speed as the car's MaxSpeed, and
 * then MainCar reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MainGear : MonoBehaviour {

	public MainCar maincar;

	[HideInInspector]
	public int Cash;

	/// <summary>
	/// Index into every _gear array, the gear lists and gearPics; Update reads all of them at this
	/// position every frame.
	/// </summary>
	public int selectedgearIndex;
	public GameObject gearselect;
	public GameObject gearbuy;
	public GameObject gearpopup;
	public GameObject[] gearPics;

	public Text gear_name;
	public Text gear_power;
	public Text gear_price;
	public Text My_cash;

	public int[] _gearspeed;
	public string[] _gearnames;
	public int[] _gearprice;
	public bool[] _gearlock;
	public int[] _gearEl_id;
	public int[] _gearLid;

	[HideInInspector]
	public List<string> gearNames = new List<string>();
	[HideInInspector]
	public List<int> gearspeed = new List<int> ();
	[HideInInspector]
	public List<int> gearPrice = new List<int> ();
	[HideInInspector]
	public List<int> gearLock = new List<int> ();
	[HideInInspector]
	public List<int> gearEL_ID =new List<int>();
	[HideInInspector]
	public List<int> gearLID = new List<int>();

	public void ONStart () {
		DataService ds = new DataService ("existing1.db");
		var gearlist = from x in ds.GetGearList ()
			where x.GearL_ID == maincar.selectedCarIndex
			select x;
		Togear(gearlist);
	}

	/// <summary>
	/// Lists are cleared and refilled in row order, then copied into arrays. Lock integers become
	/// bools, with 0 meaning not owned.
	/// </summary>
	private void Togear(IEnumerable<GEARLIST>gearlist)
	{
		gearNames.Clear ();
		gearspeed.Clear ();
		gearPrice.Clear ();
		gearLock.Clear ();
		gearEL_ID.Clear ();
		gearLID.Clear ();

		foreach (var _gear in gearlist) {
			gearNames.Add (_gear.gear_names);
			gearspeed.Add (_gear.gear_speed);
			gearPrice.Add (_gear.gear_price);
			gearLock.Add (_gear.gear_lock);
			gearEL_ID.Add (_gear.GearL_ID);
			gearLID.Add (_gear.GL_ID);
		}
		_gearLid = gearLID.ToArray ();
		_gearEl_id = gearEL_ID.ToArray ();
		_gearnames = gearNames.ToArray ();
		_gearspeed = gearspeed.ToArray ();
		_gearprice = gearPrice.ToArray ();
		_gearlock = new bool[gearLock.Count];
		for (int i=0; i<gearLock.Count; i++) {
			_gearlock [i] = System.Convert.ToBoolean (gearLock [i]);
		}
	}

	/// <summary>
	/// Compares the PlayerPrefs balance with the current price. For example, balance 4000 and price
	/// 4000 leave 0 and unlock the gear, while balance 3999 only opens gearpopup.
	/// </summary>
	public void Buygear()
	{
		DataService ds = new DataService ("existing1.db");
		Cash = PlayerPrefs.GetInt ("cash");
		if (Cash >= _gearprice [selectedgearIndex]) {
			Cash -= _gearprice [selectedgearIndex];
			_gearprice [selectedgearIndex] = 0;
			PlayerPrefs.SetInt ("cash", Cash);
			_gearlock[selectedgearIndex]=true;

			// Reads gearLID, the list Togear built, which holds the same values as _gearLid. The
			// matching row is saved through UpdateGears with lock 1, price 0 and the name "Owned".
			var gl_id = (from x in ds.GetGearList ()
				where x.GL_ID == gearLID [selectedgearIndex]
				select x).FirstOrDefault ().GL_ID;

			GEARLIST gear = new GEARLIST();
			gear.GL_ID = gl_id;
			gear.GearL_ID = _gearEl_id[selectedgearIndex];
			gear.gear_price = 0;
			gear.gear_lock = 1;
			gear.gear_names = "Owned";
			gear.gear_speed = _gearspeed [selectedgearIndex];

			ds.UpdateGears (gear);

		}
		else {
			gearpopup.SetActive (true);
		}
	}

	/// <summary>
	/// Saves the selected car with MaxSpeed replaced by the gear's speed, keeping every other
	/// column from MainCar's arrays, then calls ONStartNEw to reload.
	/// </summary>
	public void Selectgear()
	{
		DataService ds = new DataService ("existing1.db");
		Cars car = new Cars ();
		car.Id = maincar._id[maincar.selectedCarIndex];
		car.Name = maincar._names [maincar.selectedCarIndex];
		car.MaxSpeed = _gearspeed [selectedgearIndex];
		car.MaxTorque = maincar._maxtorque [maincar.selectedCarIndex];
		car.Gears = maincar._gears [maincar.selectedCarIndex];
		car.Price = maincar._prices [maincar.selectedCarIndex];
		car.Locks = System.Convert.ToInt32(maincar._lock [maincar.selectedCarIndex]);
		car.Rims = maincar._rims [maincar.selectedCarIndex];
		car.Decals = maincar._decals [maincar.selectedCarIndex];

		ds.Update (car);
		maincar.ONStartNEw ();
	}

	// Update is called once per frame
	void Update ()
	{
		gear_name.text = string.Empty+_gearnames[selectedgearIndex];
		gear_price.text = string.Empty+_gearprice[selectedgearIndex]+" $";
		// The speed value is labelled with the " BHP" suffix used by the other shops.
		gear_power.text = string.Empty+_gearspeed[selectedgearIndex] +" BHP";
		My_cash.text = string.Empty + Cash +"$";
		UpdateEButtons ();

	}

	/// <summary>
	/// Forward wrap: at the last gear the index returns to 0, and otherwise it adds index.
	/// </summary>
	public void nextgear(int index)
	{
		gearpopup.SetActive (false);
		if (selectedgearIndex < (_gearnames.Length-1)) {
			selectedgearIndex+=index;
			gearSpawn ();
		} else {
			selectedgearIndex=0;
			gearSpawn ();
		}

	}

	/// <summary>
	/// Backward wrap: at 0 the index moves to the last gear, and otherwise it subtracts index.
	/// </summary>
	public void Prevgear(int index)
	{
		gearpopup.SetActive (false);
		if (selectedgearIndex > 0) {
			selectedgearIndex-=index;
			gearSpawn ();
		} else {
			selectedgearIndex = _gearnames.Length-1;
			gearSpawn ();
		}

	}

	/// <summary>
	/// Refreshes Cash for the label and shows the select button for owned gears or the buy button
	/// otherwise.
	/// </summary>
	public void UpdateEButtons()
	{
		Cash = PlayerPrefs.GetInt ("cash");
		if (_gearlock [selectedgearIndex]) {  

			gearselect.SetActive (true);
			gearbuy.SetActive (false);
		}
		if (!_gearlock [selectedgearIndex]) {
		
			gearbuy.SetActive (true);
			gearselect.SetActive (false);
		}
	}

	/// <summary>
	/// Deactivates every gear picture and then activates the one at the current index.
	/// </summary>
	public void gearSpawn()
	{
		for (int i = 0; i < gearPics.Length; i++) {
			gearPics [i].SetActive (false);
		}
		gearPics [selectedgearIndex].SetActive (true);
	}
	public void resetgearValue()
	{
		selectedgearIndex = 0;
	}
}
