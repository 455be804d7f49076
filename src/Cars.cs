/*
 * Row type for the Cars table, read through DataService.GetCars and saved through
 * DataService.Update.
 */
using SQLite4Unity3d;

public class Cars
{
	public Cars ()
	{

	}

	/// <summary>
	/// SQLite assigns Id on insert, and updates find the row by this key.
	/// </summary>
	[PrimaryKey,AutoIncrement]
	public int Id { get; set; }
	public string Name { get; set; }
	public float MaxSpeed { get; set; }
	public int MaxTorque { get; set; }
	public int Gears { get; set; }
	public int Locks { get; set; }
	public int Price { get; set; }
	public int Rims { get; set; }
	public int Decals { get; set; }



	public override string ToString ()
	{
		return base.ToString ();
	}


}
