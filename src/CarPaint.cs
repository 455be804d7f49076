/*
 * Row type for a CarPaint table, read through DataService.GetCarPaint and saved through
 * DataService.UpdatePaint.
 */
using SQLite4Unity3d;

public class CarPaint 
{

	public CarPaint ()
	{
	}

	/// <summary>
	/// The key is not auto-incremented, so callers must set carpaint_id themselves.
	/// </summary>
	[PrimaryKey]
	public int carpaint_id { get; set; } 

	public int car_id { get; set; } 

	public string car_paint { get; set; } 

	public override string ToString ()
	{
		return string.Format ("[CarPaint: carpaint_id={0}, car_id={1}, car_paint={2}]", carpaint_id, car_id, car_paint);
	}
}
