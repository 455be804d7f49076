/*
 * Opens one SQLite database in the app's persistent data folder and shares that connection across
 * per-table read and update methods. The constructor copies the database out of the packaged app's
 * assets when no persistent copy exists yet, so later runs work on a writable copy. Each Get
 * method returns the table query for one row type. Each Update method writes the given object's
 * row, found by its primary key, and returns the same object.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using SQLite4Unity3d;

public class DataService  
{

	private SQLiteConnection _connection;

	public DataService(string DatabaseName)
	{

		// For example, a name of existing.db gives the path <persistentDataPath>/existing.db.
		string filepath = string.Format ("{0}/{1}", Application.persistentDataPath, DatabaseName);

		// The copy happens only when the file is missing, so edits made on earlier runs are kept.
		if (!File.Exists (filepath)) {
			Debug.Log ("Database not in Persistent path");

			WWW loadDB = new WWW ("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);

			// Spins until the load finishes, which blocks the calling thread for the whole copy.
			while(!loadDB.isDone) {
			
			}
			File.WriteAllBytes (filepath, loadDB.bytes);
			Debug.Log ("Database written");

		}
		


		// With the Create flag, SQLite makes an empty database file if none exists at the path.
		_connection = new SQLiteConnection (filepath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, false);

	}

	public IEnumerable<Cars> GetCars()
	{
		// The query is lazy, so rows are read only when the caller enumerates it.
		return _connection.Table<Cars> ();
	}

	public Cars Update (Cars car)
	{
		// Writes all columns of the row whose Id matches; if no row matches, nothing changes.
		_connection.Update (car);
		return car;
	}

	public IEnumerable<ENGINE> GetEngine()
	{
		return _connection.Table<ENGINE> ();
	}

	public IEnumerable<ENGINELIST> GetEngineList()
	{
		return _connection.Table<ENGINELIST> ();
	}

	public ENGINELIST UpdateE (ENGINELIST enginelist)
	{
		_connection.Update (enginelist);
		return enginelist;
	}

	public IEnumerable <RIMSLIST> GetRIMSLIST()
	{
		return _connection.Table<RIMSLIST> ();
	}

	public RIMSLIST UpdateRIMLIST (RIMSLIST rimlist)
	{
		_connection.Update (rimlist);
		return rimlist;
	}

	public IEnumerable <DecalLIST> GetDecalList ()
	{
		return _connection.Table<DecalLIST> ();
	}

	public DecalLIST UpdateDecalList (DecalLIST decallist)
	{
		_connection.Update (decallist);
		return decallist;
	}

	public IEnumerable <DECALLISTNEW> GetDecalLISTNEW ()
	{
		return _connection.Table <DECALLISTNEW>();
	}

	public DECALLISTNEW UpdateDecalLIstnew (DECALLISTNEW decallistnew)
	{
		_connection.Update (decallistnew);

		return decallistnew;
	}

	public IEnumerable<GEARLIST> GetGearList()
	{
		return _connection.Table<GEARLIST> ();
	}

	public GEARLIST UpdateGears (GEARLIST gearlist)
	{
		_connection.Update (gearlist);

		return gearlist;
	}

	public IEnumerable<CarPaint> GetCarPaint()
	{
		return _connection.Table<CarPaint> ();
	}

	public CarPaint UpdatePaint (CarPaint carpaint)
	{
		_connection.Update (carpaint);

		return carpaint;
	}

	public IEnumerable<OpponentCars> GetOpponentCars()
	{
		return _connection.Table<OpponentCars> ();
	}



}
