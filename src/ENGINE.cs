/*
 * Row type that pairs an auto-increment E_ID with an enginelist_ID value.
 */
using SQLite4Unity3d;

public class ENGINE
{
	public ENGINE ()
	{
	}

	[PrimaryKey,AutoIncrement]
	public int E_ID {get; set;}
	public int enginelist_ID {get; set;}
}
