/*
 * Row type for a RIMSLIST table, read through GetRIMSLIST and saved through UpdateRIMLIST in
 * DataService.
 */
using SQLite4Unity3d;

public class RIMSLIST
{
	public RIMSLIST (){

	}

	/// <summary>
	/// The key is set by the caller, and updates find the row by RL_ID alone.
	/// </summary>
	[PrimaryKey]
	public int RL_ID {get; set;}
	public int Car_ID {get; set;}
	public string rims_name { get; set; }
	public int rims_number { get; set; }
	public int rims_lock { get; set; }
	public int rims_price { get; set;}

	public override string ToString ()
	{
		return string.Format ("[RIMSLIST: RL_ID={0}, Car_ID={1}, rims_name={2}, rims_number={3}, rims_lock={4}, rims_price={5}]", RL_ID, Car_ID, rims_name, rims_number, rims_lock, rims_price);
	}
}
