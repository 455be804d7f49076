/*
 * Sends a title and URL, joined by a newline, to the ShareOnClick method of an Android plugin
 * object fetched from its static instance accessor.
 */
using UnityEngine;
public class SocialNetworks
{
    public static AndroidJavaClass pluginClass;
    public static AndroidJavaObject jObject;
    public static void ShareURL(string title, string url)
    {
        pluginClass = new AndroidJavaClass("com.myplugin.test.ShareClass");
        jObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
        jObject.Call("ShareOnClick", new object[] { title + "\n" + url });
    }
}
