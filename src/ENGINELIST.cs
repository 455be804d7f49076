/*
 * Row type for an ENGINELIST table, read through GetEngineList and saved through UpdateE in
 * DataService.
 */
using SQLite4Unity3d;

public class ENGINELIST
{

	public ENGINELIST (){

	}

	public int EL_ID {get; set;}
	/// <summary>
	/// L_ID is the key, not EL_ID, so UpdateE finds the row by L_ID.
	/// </summary>
	[PrimaryKey]
	public int L_ID {get; set;}
	public string engine_names { get; set; }
	public int engine_power { get; set; }
	public int engine_price { get; set; }
	public int engine_lock { get; set; }

	public override string ToString ()
	{
		return string.Format ("[ENGINELIST: EL_ID={0}, L_ID={1}, engine_names={2}, engine_power={3}, engine_price={4}, engine_lock={5}]", EL_ID, L_ID, engine_names, engine_power, engine_price, engine_lock);
	}


}
