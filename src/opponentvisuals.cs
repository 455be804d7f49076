/*
 * Sets how cars look at Start. UpdateDecal and UpdateRims give the opponent materials a random
 * decal, rim textures and body colour. The player's saved paint, decal and rims are then read from
 * the "existing1.db" DataService for PlayerPrefs "menuSelectedCar". Changes go onto the referenced
 * Material objects, so every renderer sharing one shows them.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Globalization;

public class opponentvisuals : MonoBehaviour
{
    public Material decal;
    public Material rims;
    public Material body;

    public Texture[] decals;
    public Texture[] rimsM;
    public Texture[] rimsB;

    public float hudColor_R;
    public float hudColor_G;
    public float hudColor_B;

    public Color color;

    public Material[] playercar;
    public Material playerdecal;
    public Material playerrims;

    public Texture[] playerdecals;
    public Texture[] playerrimsM;
    public Texture[] playerrimsB;
    // Use this for initialization
    void Start ()
    {
        UpdateDecal();
        UpdateRims();

        DataService _Data = new DataService("existing1.db");

        
        // The selected car id both matches carpaint_id and indexes playercar, and the stored paint
        // string becomes a colour through hexToColor.
        var _color = _Data.GetCarPaint().Where(x => x.carpaint_id == PlayerPrefs.GetInt("menuSelectedCar")).FirstOrDefault().car_paint;
        playercar[PlayerPrefs.GetInt("menuSelectedCar")].SetColor("_Color", hexToColor(_color));

        // Decals and Rims on the car row are indices into playerdecals and into the playerrimsM
        // and playerrimsB pair.
        var decalresult = _Data.GetCars().Where(x => x.Id == PlayerPrefs.GetInt("menuSelectedCar")).FirstOrDefault().Decals;
        playerdecal.mainTexture = playerdecals[decalresult];

        var rimresult = _Data.GetCars().Where(x => x.Id == PlayerPrefs.GetInt("menuSelectedCar")).FirstOrDefault().Rims;
        playerrims.mainTexture = playerrimsM[rimresult];
        playerrims.SetTexture("_BumpMap", playerrimsB[rimresult]);
    }

    /// <summary>
    /// For "#FF8000", r=255, g=128 and b=0, and a stays 255; an eight-digit string such as
    /// "FF800080" sets a=128, and fewer than six digits after stripping makes Substring throw.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);//in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", string.Empty);//in case the string is formatted #FFFFFF
        byte a = 255;//assume fully visible unless specified in hex
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        //Only use alpha if the string has enough characters
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }

    // Update is called once per frame
    void Update ()
    {

    }

    public void UpdateRims()
    {
        // Range excludes 4, giving 0 to 3; a single id picks both the albedo and the normal map so
        // they match.
        int id = UnityEngine.Random.Range(0, 4);

        rims.mainTexture = rimsM[id];
        rims.SetTexture("_BumpMap", rimsB[id]);

        // Float Range includes both ends, and the three-argument Color gets alpha 1.
        hudColor_R = UnityEngine.Random.Range(0f, 1f);
        hudColor_G = UnityEngine.Random.Range(0f, 1f);
        hudColor_B = UnityEngine.Random.Range(0f, 1f);

        color = new Color(hudColor_R, hudColor_G, hudColor_B);

        body.color = new Color(color.r, color.g, color.b);
    }

    public void UpdateDecal()
    {
        // The index runs from 0 to 9, so decals needs ten textures.
        decal.mainTexture = decals[UnityEngine.Random.Range(0, 10)];
    }
}
