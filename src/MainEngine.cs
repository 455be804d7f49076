/*
 * Runs the engine shop for the car selected in MainCar. ONStart finds that car's engine group and
 * loads the ENGINELIST rows into parallel arrays sharing selectedEngineIndex. BuyEngine spends
 * cash stored in PlayerPrefs and marks the row owned in the database. SelectEngine writes the
 * engine's power into the car's MaxTorque column, and then MainCar reloads. Update redraws the
 * labels and the buy or select button from the current index every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class MainEngine : MonoBehaviour {

	public MainCar maincar;

	[HideInInspector]
	public int Cash;

	/// <summary>
	/// Index shared by every _engine array and enginePics. The arrow methods keep it within the
	/// array bounds only when they are called with 1.
	/// </summary>
	public int selectedEngineIndex;
	public GameObject engineselect;
	public GameObject enginebuy;
	public GameObject enginepopup;
	public GameObject[] enginePics;

	public Text engine_name;
	public Text engine_power;
	public Text engine_price;
	public Text My_cash;

	public int[] _enginepowers;
	public string[] _enginenames;
	public int[] _engineprice;
	public bool[] _enginelock;
	public int[] _engineEl_id;
	public int[] _engineLid;


	[HideInInspector]
	public List<string> EngineNames = new List<string>();
	[HideInInspector]
	public List<int> EnginePower = new List<int> ();
	[HideInInspector]
	public List<int> EnginePrice = new List<int> ();
	[HideInInspector]
	public List<int> EngineLock = new List<int> ();
	[HideInInspector]
	public List<int> EngineEL_ID =new List<int>();
	[HideInInspector]
	public List<int> EngineLID = new List<int>();

	/// <summary>
	/// Takes the first ENGINE row whose E_ID equals the car index and reads that same E_ID back.
	/// The list is therefore the ENGINELIST rows whose EL_ID equals the selected car index. If no
	/// ENGINE row matches, FirstOrDefault returns null and the property access throws.
	/// </summary>
	public void ONStart () {
		DataService ds = new DataService ("existing1.db");
		var engine = (from x in ds.GetEngine ()
					  where x.E_ID == maincar.selectedCarIndex
					  select x).FirstOrDefault ().E_ID;
		var enginelist = from x in ds.GetEngineList ()
			where x.EL_ID == engine
			select x;
		ToENGINE(enginelist);
	}

	/// <summary>
	/// The columns are copied in row order, so position i refers to the same engine in all six
	/// arrays, with lock integers converted to bools.
	/// </summary>
	private void ToENGINE(IEnumerable<ENGINELIST>enginelist)
	{
		EngineNames.Clear ();
		EnginePower.Clear ();
		EnginePrice.Clear ();
		EngineLock.Clear ();
		EngineEL_ID.Clear ();
		EngineLID.Clear ();

		foreach (var _engine in enginelist) {
			EngineNames.Add (_engine.engine_names);
			EnginePower.Add (_engine.engine_power);
			EnginePrice.Add (_engine.engine_price);
			EngineLock.Add (_engine.engine_lock);
			EngineEL_ID.Add (_engine.EL_ID);
			EngineLID.Add (_engine.L_ID);
		}
		_engineLid = EngineLID.ToArray ();
		_engineEl_id = EngineEL_ID.ToArray ();
		_enginenames = EngineNames.ToArray ();
		_enginepowers = EnginePower.ToArray ();
		_engineprice = EnginePrice.ToArray ();
		_enginelock = new bool[EngineLock.Count];
		for (int i=0; i<EngineLock.Count; i++) {
			_enginelock [i] = System.Convert.ToBoolean (EngineLock [i]);
		}
	}

	/// <summary>
	/// Uses the PlayerPrefs balance rather than the Cash field. For example, balance 8000 and price
	/// 2500 leave 5500, set the shown price to 0 and unlock the entry. If the balance falls short,
	/// only enginepopup appears.
	/// </summary>
	public void BuyEngine()
	{
		DataService ds = new DataService ("existing1.db");
		Cash = PlayerPrefs.GetInt ("cash");
		if (Cash >= _engineprice [selectedEngineIndex]) {
			Cash -= _engineprice [selectedEngineIndex];
			_engineprice [selectedEngineIndex] = 0;
			PlayerPrefs.SetInt ("cash", Cash);
			_enginelock[selectedEngineIndex]=true;

			// Looks up the row by its L_ID and saves a copy through UpdateE with lock 1, price 0
			// and the name "Owned". The group id and power are kept, so reloading shows the engine
			// as owned.
			var l_id = (from x in ds.GetEngineList ()
				where x.L_ID == _engineLid [selectedEngineIndex]
				select x).FirstOrDefault ().L_ID;

			ENGINELIST engine = new ENGINELIST();
			engine.L_ID = l_id;
			engine.EL_ID = _engineEl_id[selectedEngineIndex];
			engine.engine_price = 0;
			engine.engine_lock = 1;
			engine.engine_names = "Owned";
			engine.engine_power = _enginepowers [selectedEngineIndex];

			ds.UpdateE (engine);

		}
		else {
			enginepopup.SetActive (true);
		}
	}

	/// <summary>
	/// Copies every column of the selected car from MainCar's arrays, puts the engine's power into
	/// MaxTorque and saves the row. ONStartNEw then lets MainCar pick up the new value.
	/// </summary>
	public void SelectEngine()
	{
		DataService ds = new DataService ("existing1.db");
		Cars car = new Cars ();
		car.Id = maincar._id[maincar.selectedCarIndex];
		car.Name = maincar._names [maincar.selectedCarIndex];
		car.MaxSpeed = maincar._maxspeed [maincar.selectedCarIndex];
		car.MaxTorque = _enginepowers [selectedEngineIndex];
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
		// These labels depend on ONStart having filled the arrays, because an empty array throws
		// at any index.
		engine_name.text = string.Empty+_enginenames[selectedEngineIndex];
		engine_price.text = string.Empty+_engineprice[selectedEngineIndex]+" $";
		engine_power.text = string.Empty+_enginepowers[selectedEngineIndex] +" BHP";
		My_cash.text = string.Empty + Cash +"$";
		UpdateEButtons ();

	}

	/// <summary>
	/// Wraps forward: with three engines and index 1, the selection goes 0, 1, 2 and then back to
	/// 0.
	/// </summary>
	public void nextEngine(int index)
	{
		enginepopup.SetActive (false);
		if (selectedEngineIndex < (_enginenames.Length-1)) {
			selectedEngineIndex+=index;
			EngineSpawn ();
		} else {
			selectedEngineIndex=0;
			EngineSpawn ();
		}


	}

	/// <summary>
	/// Wraps backward: from 0 it jumps to the last engine.
	/// </summary>
	public void PrevEngine(int index)
	{
		enginepopup.SetActive (false);
		if (selectedEngineIndex > 0) {
			selectedEngineIndex-=index;
			EngineSpawn ();
		} else {
			selectedEngineIndex = _enginenames.Length-1;
			EngineSpawn ();
		}

	}

	/// <summary>
	/// A true lock entry means owned, so the select button is shown; false shows the buy button.
	/// </summary>
	public void UpdateEButtons()
	{
		Cash = PlayerPrefs.GetInt ("cash");
		if (_enginelock [selectedEngineIndex]) {  
			
			engineselect.SetActive (true);
			enginebuy.SetActive (false);
		}
		if (!_enginelock [selectedEngineIndex]) {
			
			enginebuy.SetActive (true);
			engineselect.SetActive (false);
		}
	}

	/// <summary>
	/// Only the picture at selectedEngineIndex stays active, so enginePics must follow the row
	/// order loaded by ONStart.
	/// </summary>
	public void EngineSpawn()
	{
		for (int i = 0; i < enginePics.Length; i++) {
			enginePics [i].SetActive (false);
		}
		enginePics [selectedEngineIndex].SetActive (true);
	}
	public void resetengineValue()
	{
		selectedEngineIndex = 0;
	}
}
