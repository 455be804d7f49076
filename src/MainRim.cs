/*
 * Runs the rim shop for the car picked in MainCar. ONStart loads that car's rim rows from the
 * "existing1.db" DataService, and ToRims copies them into parallel arrays addressed by
 * selectedrimIndex. nextgear and Prevgear move the index with wraparound and gearSpawn shows its
 * picture, while Update redraws labels and buttons each frame. BUYRIM spends PlayerPrefs "cash"
 * and saves the rim as owned, and SelectRim writes the rim onto the car row.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MainRim : MonoBehaviour
{
    public MainCar maincar;

    [HideInInspector] public int Cash;

    public GameObject rimsselect;
    public GameObject rimsbuy;
    public GameObject rimspopup;

    public GameObject[] rimsPics;

    public Text rims_name, rims_power,rims_price,My_cash;

    public int selectedrimIndex;

    public int[] _rimsspeed;
    public string[] _rimsnames;
    public int[] _rimsprice;
    public bool[] _rimslock;
    public int[] _rimsRl_id;
    public int[] _rimsLid;


    [HideInInspector]   public List<string> rimsNames = new List<string>();
    [HideInInspector]	public List<int>    rimsNumber = new List<int>();
	[HideInInspector]   public List<int> rimsPrice = new List<int>();
	[HideInInspector]   public List<int> rimsLock = new List<int>();
	[HideInInspector]   public List<int> rimsRL_ID = new List<int>();
	[HideInInspector]   public List<int> carID = new List<int>();
	

		
	/// <summary>
	/// Keeps only rows whose Car_ID equals maincar.selectedCarIndex, so it must run again after the
	/// car changes.
	/// </summary>
	public void ONStart()
    {
        DataService _Data = new DataService("existing1.db");
		var rimslist = _Data.GetRIMSLIST().Where( x=>x.Car_ID == maincar.selectedCarIndex);
		
		ToRims(rimslist);
    }

    void ToRims (IEnumerable<RIMSLIST> rimslist)
	{
		// Clearing stops an earlier car's rows from piling up; every list gains one entry per row
		// in the same order, so one index names the same rim in every array.
		rimsNames.Clear();
		rimsNumber.Clear();
        rimsPrice.Clear();
        rimsLock.Clear();
        rimsRL_ID.Clear();
        carID.Clear();

        foreach (var _rim in rimslist)
        {
            rimsNames.Add(_rim.rims_name);
            rimsNumber.Add(_rim.rims_number);
            rimsPrice.Add(_rim.rims_price);
            rimsLock.Add(_rim.rims_lock);
            rimsRL_ID.Add(_rim.RL_ID);
            carID.Add(_rim.Car_ID);
        }

        _rimsLid = carID.ToArray();
        _rimsRl_id = rimsRL_ID.ToArray();

        _rimsnames = rimsNames.ToArray();
		_rimsspeed = rimsNumber.ToArray();

		_rimsprice = rimsPrice.ToArray();

        // Any nonzero rims_lock becomes true.
        _rimslock = new bool[rimsLock.Count];
        for (int i = 0; i < rimsLock.Count; i++)
        {
            _rimslock[i] = System.Convert.ToBoolean(rimsLock[i]);
        }
    }

    public void BUYRIM()
    {
        DataService _Data = new DataService("existing1.db");

        Cash = PlayerPrefs.GetInt("cash");

        // For example, 1000 cash against a 300 price saves 700, zeroes the shown price and unlocks
        // the rim.
        if(Cash >= _rimsprice[selectedrimIndex])
        {
            Cash = Cash - _rimsprice[selectedrimIndex];
            _rimsprice[selectedrimIndex] = 0;
            PlayerPrefs.SetInt("cash", Cash);
            _rimslock[selectedrimIndex] = true;
            

            // The stored row matching this rim's RL_ID supplies the key, and the row is rebuilt as
            // owned, unlocked and free.
            int rl_id = _Data.GetRIMSLIST().Where(x => x.RL_ID == _rimsRl_id[selectedrimIndex]).FirstOrDefault().RL_ID;

            RIMSLIST rimslist = new RIMSLIST();
            rimslist.RL_ID = rl_id;
            rimslist.Car_ID = _rimsLid[selectedrimIndex];
            rimslist.rims_name = "Owned";
            rimslist.rims_number = _rimsspeed[selectedrimIndex];
            rimslist.rims_lock = 1;
            rimslist.rims_price = 0;

            _Data.UpdateRIMLIST(rimslist);            

        }
        else
        {
            rimspopup.SetActive(true);
        }

    }

    public void SelectRim()
    {
        DataService _Data = new DataService("existing1.db");

        // All car fields are copied back from MainCar's arrays at selectedCarIndex, with the lock
        // bool stored as 1 or 0; only Rims takes this rim's rims_number.
        Cars car = new Cars();
        car.Id = maincar._id[maincar.selectedCarIndex];
        car.Name = maincar._names[maincar.selectedCarIndex];
        car.MaxSpeed = maincar._maxspeed[maincar.selectedCarIndex];
        car.MaxTorque = maincar._maxtorque[maincar.selectedCarIndex];
        car.Gears = maincar._gears[maincar.selectedCarIndex];
        car.Price = maincar._prices[maincar.selectedCarIndex];
        car.Locks = (System.Convert.ToInt32(maincar._lock[maincar.selectedCarIndex]));

        car.Rims = _rimsspeed[selectedrimIndex];
        car.Decals = maincar._decals[maincar.selectedCarIndex];

        _Data.Update(car);

        maincar.ONStartNEw();
    }


	void Update()
    {
        // Redrawn every frame, so the price reads 0 right after BUYRIM zeroes it.
        rims_name.text = string.Empty + _rimsnames[selectedrimIndex];
        rims_price.text = string.Empty + _rimsprice[selectedrimIndex] + " $";
        rims_power.text = string.Empty + _rimsspeed[selectedrimIndex] + " BHP";

        My_cash.text = string.Empty + Cash + "$";
        UpdateEButtons();
    }

    public void nextgear(int index)
    {
        rimspopup.SetActive(false);
        // At the last index it wraps to 0; with three rims, index 2 goes to 0.
        if (selectedrimIndex < _rimsnames.Length - 1)
        {
            selectedrimIndex += index;
            gearSpawn();
        }
        else
        {
            selectedrimIndex = 0;
            gearSpawn();
        }
    }

    public void Prevgear(int index)
    {
        rimspopup.SetActive(false);
        // At index 0 it wraps to the last rim.
        if (selectedrimIndex > 0)
        {
            selectedrimIndex -= index;
            gearSpawn();
        }
        else
        {
            selectedrimIndex = _rimsnames.Length - 1;
            gearSpawn();
        }
    }

    public void UpdateEButtons()
    {
        // Re-reading keeps the shown cash in step with PlayerPrefs, and the two checks leave
        // exactly one of select and buy active.
        Cash = PlayerPrefs.GetInt("cash");

        if (_rimslock[selectedrimIndex])
        {
            rimsselect.SetActive(true);
            rimsbuy.SetActive(false);
        }

        if (!_rimslock[selectedrimIndex])
        {
            rimsbuy.SetActive(true);
            rimsselect.SetActive(false);
        }
    }

    public void gearSpawn()
    {
        // rimsPics must follow the order of the rim arrays, since one index picks both.
        for (int i = 0; i < rimsPics.Length; i++)
        {
            rimsPics[i].SetActive(false);

        }
        rimsPics[selectedrimIndex].SetActive(true);
    }

    public void resetgearValue()
    {
        selectedrimIndex = 0;
    }
}
