/*
 * Row type whose gear_ID key SQLite assigns on insert; gearspeed is stored as text.
 */
using SQLite4Unity3d;

public class Gears
{
	public Gears ()
	{
	}

	[PrimaryKey,AutoIncrement]
	public int gear_ID {get; set;}
	public string Id { get; set; }
	public string gearspeed {get; set;}
	public int gearnumber { get; set; }
	public int gearlock {get; set; }
}
