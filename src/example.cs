using UnityEngine;
using System.Linq;

/// <summary>
/// Paint part of the garage: gives the body the saved paint of the car chosen in maincar.
/// </summary>
public class example : MonoBehaviour
{
	public MainCar maincar;

	public void StartdbPaint()
	{
		DataService ds = new DataService("existing1.db");

		string paint = (from x in ds.GetCarPaint()
						where x.carpaint_id == maincar.selectedCarIndex
						select x).FirstOrDefault().car_paint;

		new CarVisuals().SetBodyColor(MainCar.hexToColor(paint));
	}
}
