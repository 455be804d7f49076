/*
 * Row type for opponent cars, keyed by a caller-set OpponentId and read through GetOpponentCars.
 */
using SQLite4Unity3d;

public class OpponentCars
{
	public OpponentCars ()
	{
	}
	[PrimaryKey]
	public int OpponentId {get; set; }
	public int level {get; set; }
	public int MaxSpeed { get; set; }
	public int MaxTorque { get; set; }
	public int Gears { get; set; }
}
