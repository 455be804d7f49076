using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with its own persistent folder and no saved settings.</summary>
public abstract class Play
{
    protected Play()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    protected static MainCar StartGarage()
    {
        MainCar garage = Garage.Build();
        Scene.Send("Start");
        Scene.Send("Update");
        return garage;
    }

    protected static DataService Data { get { return new DataService("existing1.db"); } }

    /// <summary>What the engine and the services logged while the action ran.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
