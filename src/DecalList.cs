/*
 * Row type for a DecalLIST table keyed by DL_ID. Unlike DECALLISTNEW, it has no car id column.
 */
using SQLite4Unity3d;

public class DecalLIST
{
	public DecalLIST ()
	{

	}

	[PrimaryKey]
	public int DL_ID {get; set;}
	public string decals_name { get; set; }
	public int decal_number { get; set; }
	public int decal_lock { get; set; }
	public int decal_price { get; set; }

	public override string ToString ()
	{
		return base.ToString ();
	}
}
