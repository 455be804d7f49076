/*
 * Row type for a DECALLISTNEW table, read through GetDecalLISTNEW and saved through
 * UpdateDecalLIstnew in DataService.
 */
using SQLite4Unity3d;

public class DECALLISTNEW
{
	public DECALLISTNEW ()
	{
	}

	/// <summary>
	/// The key is not auto-incremented, so each row needs a distinct DecalL_ID set by the caller.
	/// </summary>
	[PrimaryKey]
	public int DecalL_ID {get; set;}
	public int Car_ID {get; set;}
	public string decal_name {get; set;}
	public int decal_number {get; set;}
	public int decal_lock {get; set;}
	public int decal_price {get; set;}

	public override string ToString ()
	{
		return string.Format ("[DECALLISTNEW: DecalL_ID={0}, Car_ID={1}, decal_name={2}, decal_number={3}, decal_lock={4}, decal_price={5}]", DecalL_ID, Car_ID, decal_name, decal_number, decal_lock, decal_price);
	}
}
