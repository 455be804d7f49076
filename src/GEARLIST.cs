/*
 * Row type for a GEARLIST table, read through GetGearList and saved through UpdateGears.
 */
using SQLite4Unity3d;

public class GEARLIST 
{
	public GEARLIST ()
	{
	}

	public int GearL_ID {get; set;}
	/// <summary>
	/// GL_ID is the key, while GearL_ID is a plain column.
	/// </summary>
	[PrimaryKey]
	public int GL_ID {get; set;}
	public string gear_names {get; set;}
	public int gear_speed {get; set;}
	public int gear_price {get; set;}
	public int gear_lock {get; set;}


	public override string ToString ()
	{
		return base.ToString ();
	}
}
