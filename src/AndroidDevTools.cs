/*
 * Calls static Java methods, building a new AndroidJavaClass for each call, with or without a
 * typed result.
 */
using UnityEngine;

public class AndroidDevTools
{
    public static void CallJavaStatic(string className, string method, params object[] args)
    {
        new AndroidJavaClass(className).CallStatic(method, args);
    }

    public static T CallJavaStatic<T>(string className, string method, params object[] args)
    {
        return new AndroidJavaClass(className).CallStatic<T>(method, args);
    }
}
