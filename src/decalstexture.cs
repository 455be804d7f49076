/*
 * Lets the player step through decal textures and applies the current one to a shared material
 * every frame, starting from the index stored for the selected car.
 */
using UnityEngine;


public class decalstexture : MonoBehaviour
{
    public int Cash;
	public Material decals;
    public Texture[] decalstextures;
    public int decalsindex = 0;
    public MainCar car;
    // Start is called before the first frame update
    void Start()
    {
        // Looks up the starting decal in the car's per-car array.
        decalsindex = car._decals[car.selectedCarIndex];
        decals.mainTexture = decalstextures[decalsindex];
    }

    // Update is called once per frame
    void Update()
    {
        decals.mainTexture = decalstextures[decalsindex];
    }
    public void next()
    {
        // Stops at the last texture; with 4 textures the index goes no higher than 3.
        if (decalsindex < decalstextures.Length - 1)
        {
            decalsindex++;
        }
    }
    public void prev()
    {
        if (decalsindex > 0)
        {
            decalsindex--;
        }
    }
}
