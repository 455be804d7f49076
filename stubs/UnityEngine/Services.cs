// Stand-in for Unity's engine (UnityEngine): saved settings, the application and its scenes, file
// reads, the log, screen, quality, the machine, immediate-mode buttons and the Android Java bridge.
// Where the engine would do something a person sees, it writes one line to the log instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in memory for the life of the program.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        // For the host and tests.
        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        static string persistent;

        /// <summary>A new temporary folder unless the host sets one; created when read.</summary>
        public static string persistentDataPath
        {
            get
            {
                persistent = persistent ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(persistent);
                return persistent;
            }
            set { persistent = value; }
        }

        /// <summary>The folder of the running program, which holds the bundled assets/.</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }

        public static int loadedLevel { get; internal set; }

        // There are no scene files here; a scene is named by its index.
        public static string loadedLevelName { get { return loadedLevel.ToString(); } }

        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application quits");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }

    /// <summary>Reads the file at once; jar:file://A!/B is the file B inside the folder A.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            bytes = File.ReadAllBytes(url.Replace("jar:file://", "").Replace("!/", "/"));
        }

        public bool isDone { get { return true; } }
        public byte[] bytes { get; private set; }
    }

    public static class Screen
    {
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Debug.Log("Screen: " + width + "x" + height + (fullscreen ? " full screen" : ""));
        }
    }

    public static class QualitySettings
    {
        static int level;

        public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            level = index;
            Debug.Log("Quality level: " + names[index]);
        }

        // For the host and tests.
        public static int GetQualityLevel()
        {
            return level;
        }
    }

    public static class SystemInfo
    {
        /// <summary>This machine's memory in MB.</summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
    }

    public static class GUILayout
    {
        // The text of the button that the host presses for the next OnGUI pass.
        public static string pressed;
        // The last text a Label drew, for the host to read.
        public static string label;

        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
            pressed = null;
        }

        public static void Label(string text)
        {
            label = text;
        }

        public static bool Button(string text)
        {
            return text == pressed;
        }
    }

    /// <summary>An object of the device's Java plugin; each call is logged with its arguments.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>Logs the call and hands back the Java object it returns.</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(className);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Like Unity, the objects of the scene that was open are destroyed.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in GameObject.live.ToArray())
            {
                Object.Destroy(gameObject);
            }
            Application.loadedLevel = sceneBuildIndex;
            Debug.Log("Scene " + sceneBuildIndex + " loaded");
        }
    }
}
