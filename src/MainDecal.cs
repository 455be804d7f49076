/*
 * Drives the decal shop for the car chosen in MainCar. ONStart reads that car's decal rows through
 * DataService into parallel arrays, so one index addresses the same row in every _decal array and
 * in decalPics. The next and previous methods move the index with wrap-around, and Update redraws
 * the labels from it each frame. BUYDECAL marks the current row as owned, and SelectDecal stores
 * its decal number on the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MainDecal : MonoBehaviour {

	public MainCar maincar;

	[HideInInspector]
	public int Cash;

	/// <summary>
	/// Shared index into every _decal array and decalPics. It must stay below their length, or
	/// Update throws.
	/// </summary>
	public int selecteddecalindex;
	public GameObject decalselect;
	public GameObject decalbuy;
	public GameObject decalpopup;
	public GameObject[] decalPics;

	public Text decal_name;
	public Text decal_power;
	public Text decal_price;
	public Text My_cash;

	public int[] _decalnumber;
	public string[] _decalnames;
	public int[] _decalprice;
	public bool[] _decallock;
	public int[] _decalRl_id;
	public int[] _decalLid;


	[HideInInspector]
	public List<string> decalNames = new List<string>();
	[HideInInspector]
	public List<int> decalNumber = new List<int> ();
	[HideInInspector]
	public List<int> decalPrice = new List<int> ();
	[HideInInspector]
	public List<int> decalLock = new List<int> ();
	[HideInInspector]
	public List<int> decalRL_ID =new List<int>();
	[HideInInspector]
	public List<int> carID = new List<int>();

	/// <summary>
	/// Must run after maincar.selectedCarIndex is set and before this component's Update indexes
	/// the arrays. Each call opens its own DataService.
	/// </summary>
	public void ONStart () {
		DataService ds = new DataService ("existing1.db");
		var decallist = from x in ds.GetDecalLISTNEW ()
			where x.Car_ID == maincar.selectedCarIndex
			select x;
		Todecal (decallist);
	}
		
	private void Todecal(IEnumerable<DECALLISTNEW>decallist)
	{
		// Clearing first lets ONStart run again for another car without keeping the previous car's
		// rows.
		decalNames.Clear ();
		decalNumber.Clear ();
		decalPrice.Clear ();
		decalLock.Clear ();
		decalRL_ID.Clear ();
		carID.Clear ();

		foreach (var _decal in decallist) {
			decalNames.Add (_decal.decal_name);
			decalNumber.Add (_decal.decal_number);
			decalPrice.Add (_decal.decal_price);
			decalLock.Add (_decal.decal_lock);
			decalRL_ID.Add (_decal.DecalL_ID);
			carID.Add(_decal.Car_ID);
		}
		_decalLid = carID.ToArray ();
		_decalRl_id = decalRL_ID.ToArray ();
		_decalnames = decalNames.ToArray ();
		_decalnumber = decalNumber.ToArray ();
		_decalprice = decalPrice.ToArray ();
		// Lock values arrive as integers. Convert.ToBoolean turns 0 into false, which shows the
		// buy button, and any other value into true, which shows the select button.
		_decallock = new bool[decalLock.Count];
		for (int i=0; i<decalLock.Count; i++) {
			_decallock [i] = System.Convert.ToBoolean (decalLock [i]);
		}
	}
		
	/// <summary>
	/// Reads cash fresh from PlayerPrefs. With cash 5000 and price 3000, cash becomes 2000, the
	/// local price becomes 0 and the entry becomes selectable. If cash is below the price, nothing
	/// changes and decalpopup is shown.
	/// </summary>
	public void BUYDECAL()
	{
		DataService ds = new DataService ("existing1.db");
		Cash = PlayerPrefs.GetInt ("cash");
		if (Cash >= _decalprice [selecteddecalindex]) {
			Cash -= _decalprice [selecteddecalindex];
			_decalprice [selecteddecalindex] = 0;
			PlayerPrefs.SetInt ("cash", Cash);
			_decallock[selecteddecalindex]=true;

			// Finds the row by its DecalL_ID and rewrites it with lock 1, price 0 and the name
			// "Owned". The car id and decal number stay the same, so the next ONStart lists the
			// row as owned under that name.
			var rl_id = (from x in ds.GetDecalLISTNEW ()
				where x.DecalL_ID == _decalRl_id [selecteddecalindex]
				select x).FirstOrDefault ().DecalL_ID;

			DECALLISTNEW decal = new DECALLISTNEW();
			decal.DecalL_ID = rl_id;
			decal.Car_ID = _decalLid[selecteddecalindex];
			decal.decal_name = "Owned";
			decal.decal_number = _decalnumber [selecteddecalindex];
			decal.decal_lock = 1;
			decal.decal_price = 0;

			ds.UpdateDecalLIstnew (decal);

		}
		else {
			decalpopup.SetActive (true);
		}
	}

	/// <summary>
	/// Rebuilds the whole Cars row from MainCar's arrays at the selected car, replacing only Decals
	/// with the chosen number. It then calls ONStartNEw so MainCar reloads the stored value.
	/// </summary>
	public void SelectDecal()
	{
		DataService ds = new DataService ("existing1.db");
		Cars car = new Cars ();
		car.Id = maincar._id[maincar.selectedCarIndex];
		car.Name = maincar._names [maincar.selectedCarIndex];
		car.MaxSpeed = maincar._maxspeed [maincar.selectedCarIndex];
		car.MaxTorque = maincar._maxtorque [maincar.selectedCarIndex];
		car.Gears = maincar._gears [maincar.selectedCarIndex];
		car.Price = maincar._prices [maincar.selectedCarIndex];
		car.Locks = System.Convert.ToInt32(maincar._lock [maincar.selectedCarIndex]);
		car.Rims = maincar._rims [maincar.selectedCarIndex];
		car.Decals = _decalnumber [selecteddecalindex];

		ds.Update (car);
		maincar.ONStartNEw ();
	}


	// Update is called once per frame
	void Update ()
	{
		decal_name.text = string.Empty+_decalnames[selecteddecalindex];
		decal_price.text = string.Empty+_decalprice[selecteddecalindex]+" $";
		decal_power.text = string.Empty+_decalnumber[selecteddecalindex] +" BHP";
		My_cash.text = string.Empty + Cash +"$";
		UpdateEButtons ();
	
	}

	/// <summary>
	/// With index 1 and four decals, the selection goes 0, 1, 2, 3 and then back to 0. The popup is
	/// hidden whenever the selection moves.
	/// </summary>
	public void nextdecal(int index)
	{
		decalpopup.SetActive (false);
		if (selecteddecalindex < (_decalnames.Length-1)) {
			selecteddecalindex+=index;
			decalSpawn ();
		} else {
			selecteddecalindex=0;
			decalSpawn ();
		}


	}

	/// <summary>
	/// Mirror of nextdecal: from 0 it wraps to the last entry, for example 3 when there are four
	/// decals.
	/// </summary>
	public void Prevdecal(int index)
	{
		decalpopup.SetActive (false);
		if (selecteddecalindex > 0) {
			selecteddecalindex-=index;
			decalSpawn ();
		} else {
			selecteddecalindex = _decalnames.Length-1;
			decalSpawn ();
		}


	}

	/// <summary>
	/// Also refreshes Cash from PlayerPrefs, so the cash label follows purchases. Exactly one of
	/// the select and buy buttons is left active.
	/// </summary>
	public void UpdateEButtons()
	{
		Cash = PlayerPrefs.GetInt ("cash");

		if (_decallock [selecteddecalindex]) {  

			decalselect.SetActive (true);
			decalbuy.SetActive (false);
		}
		if (!_decallock [selecteddecalindex]) {
		
			decalbuy.SetActive (true);
			decalselect.SetActive (false);
		}
	}

	/// <summary>
	/// Hides every picture and then shows the one at the current index, so decalPics must be
	/// ordered like the database rows.
	/// </summary>
	public void decalSpawn()
	{
		for (int i = 0; i < decalPics.Length; i++) {
			decalPics [i].SetActive (false);
		}
		decalPics [selecteddecalindex].SetActive (true);
	}
	public void resetdecalValue()
	{
		selecteddecalindex = 0;
	}
}
