// The start. Unity's scenes are not here: this program builds in code what the garage scene (the
// main menu, scene 1) holds, plays the engine's part for it, and prints what the screen shows.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLite;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Puts the script on a new object and, as a scene would, fills its empty public fields that
    /// hold scene objects: texts, sliders, input fields, sound sources, objects (hidden until a
    /// script shows them), transforms, blank materials, textures and clips; their arrays and bool
    /// arrays are rows long. Fields that join one script to another are left to the caller.
    /// </summary>
    public static T Add<T>(int rows = 1) where T : MonoBehaviour, new()
    {
        T script = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (!field.FieldType.IsArray)
            {
                field.SetValue(script, Make(type, field.Name));
            }
            else if (type == typeof(bool) || type == typeof(GameObject) || type == typeof(Material) || type == typeof(Texture))
            {
                Array array = Array.CreateInstance(type, rows);
                for (int i = 0; i < rows && type != typeof(bool); i++)
                {
                    array.SetValue(Make(type, field.Name + i), i);
                }
                field.SetValue(script, array);
            }
        }
        return script;
    }

    static object Make(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            GameObject hidden = new GameObject(name);
            hidden.SetActive(false);
            return hidden;
        }
        if (type == typeof(Transform))
        {
            return new GameObject(name).transform;
        }
        if (type == typeof(Material) || type == typeof(Texture) || type == typeof(AudioClip))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        if (type.Namespace == "UnityEngine.UI" || type == typeof(AudioSource))
        {
            return typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(name), null);
        }
        return null;
    }

    /// <summary>What the engine does for a frame or a start: the message goes to every live object.</summary>
    public static void Send(string message)
    {
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>())
        {
            transform.gameObject.SendMessage(message);
        }
    }
}

public static class Garage
{
    /// <summary>
    /// Builds the garage scene: MainCar joined to its part screens, the RCC camera, the spawner,
    /// one car prefab per car of the bundled database, and arrays sized to its rows.
    /// </summary>
    public static MainCar Build()
    {
        int cars, rows;
        using (SQLiteConnection bundled = new SQLiteConnection(Path.Combine(Application.dataPath, "assets", "existing1.db"), SQLiteOpenFlags.ReadOnly))
        {
            cars = bundled.Table<Cars>().Count();
            rows = new[] { cars, bundled.Table<ENGINELIST>().Count(), bundled.Table<GEARLIST>().Count(), bundled.Table<RIMSLIST>().Count(), bundled.Table<DECALLISTNEW>().Count() }.Max();
        }
        MainCar maincar = Scene.Add<MainCar>(rows);
        maincar.selectableVehicles = Enumerable.Range(0, cars).Select(i => new GameObject("Car " + i).AddComponent<RCC_CarControllerV3>()).ToArray();
        maincar.mainengine = Scene.Add<MainEngine>(rows);
        maincar.maingear = Scene.Add<MainGear>(rows);
        maincar.mainrim = Scene.Add<MainRim>(rows);
        maincar.maindecal = Scene.Add<MainDecal>(rows);
        maincar.mainpaint = Scene.Add<example>();
        maincar.mainengine.maincar = maincar.maingear.maincar = maincar.mainrim.maincar = maincar.maindecal.maincar = maincar.mainpaint.maincar = maincar;
        new GameObject("Camera").AddComponent<RCC_Camera>();
        return maincar;
    }
}

public static class Program
{
    public static void Main()
    {
        MainCar garage = Garage.Build();
        Scene.Send("Start");
        Scene.Send("Update");

        var buttons = new[] { ("Buy", garage.buy), ("Select", garage.select), ("Garage", garage.garagbtn), ("No ads", garage.btnnoads) };
        RCC_CarControllerV3 car = UnityEngine.Object.FindObjectsOfType<RCC_CarControllerV3>().First(c => c.canControl);
        Console.WriteLine();
        Console.WriteLine("Garage: " + garage.car_name.text + ", " + garage.car_price.text + ", " + garage.car_maxspeed.text + ", " + garage.car_maxtorque.text + ", " + garage.car_gears.text);
        Console.WriteLine("Cash: " + garage.my_Cash.text);
        Console.WriteLine("Shown: " + string.Join(", ", buttons.Where(b => b.Item2.activeSelf).Select(b => b.Item1)));
        Console.WriteLine("Engine: " + garage.mainengine.engine_name.text + ", " + garage.mainengine.engine_price.text + ", " + garage.mainengine.engine_power.text);
        Console.WriteLine("Gearbox: " + garage.maingear.gear_name.text + ", " + garage.maingear.gear_price.text + ", " + garage.maingear.gear_power.text);
        Console.WriteLine("Rims: " + garage.mainrim.rims_name.text + ", " + garage.mainrim.rims_price.text + ", " + garage.mainrim.rims_power.text);
        Console.WriteLine("Decal: " + garage.maindecal.decal_name.text + ", " + garage.maindecal.decal_price.text + ", " + garage.maindecal.decal_power.text);
        Console.WriteLine("On the spawner: " + car.gameObject.name + ", followed by the camera: " + (UnityEngine.Object.FindObjectOfType<RCC_Camera>().playerCar == car.gameObject));
    }
}
