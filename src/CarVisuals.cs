/*
 * Stores one body colour statically, so all instances share it.
 */
using UnityEngine;

public class CarVisuals  {

    public static Color bodycolor;

    public void SetBodyColor(Color color)
    {
        bodycolor = color;
    }

    public Color GetBodyColor()
    {
        return bodycolor;
    }
	
}
