using UnityEngine;
using System.Data;
using Mono.Data.Sqlite;
using UnityEngine.UI;

public class Database : MonoBehaviour 
{

	public Text text;


	void Start () 
	{
		// Brings the bundled existing.db to the persistent folder on a first start.
		new DataService("existing.db");

		// Path
		string conn = "URI=file:" + Application.persistentDataPath + "/existing.db"; 

		// Open connection to the database.
		IDbConnection dbcon = new SqliteConnection(conn);
		dbcon.Open();

		// Gets information from Database
		IDbCommand dbcmd = dbcon.CreateCommand();

		string sqlQuery = "SELECT * FROM Person";
		dbcmd.CommandText = sqlQuery;
		IDataReader reader = dbcmd.ExecuteReader();

		// Prints information
		while (reader.Read()) 
		{
			// Columns are read by position, so the Person table's first four columns must be an
			// integer, two strings and an integer.
			int value = reader.GetInt32 (0);
			string name = reader.GetString (1);
			string sname = reader.GetString (2);
			int rand = reader.GetInt32 (3);

		     Debug.Log ("value= " + value  + " name =" + name + " sname =" + sname + " random =" + rand);
			// Overwritten on every row, so the label ends up showing only the last Person read.
			text.text = "value= " + value + " name =" + name + " sname =" + sname + " random =" + rand;
		}

		// Closes connections
		reader.Close();
		reader = null;
		dbcmd.Dispose();
		dbcmd = null;
		dbcon.Close();
		dbcon = null;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}


}
