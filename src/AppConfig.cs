/*
 * Parses the AppConfig text asset from Resources on first access and keeps that instance
 * afterwards. JsonUtility fills the two name arrays from the JSON fields of the same names.
 */
using System;
using UnityEngine;

/// <summary>
/// The lists of Resources/AppConfig.json, read once.
/// </summary>
[Serializable]
public class AppConfig
{
    private static AppConfig _instance;
    public static AppConfig instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = JsonUtility.FromJson<AppConfig>(Resources.Load<TextAsset>("AppConfig").text);
            }
            return _instance;
        }
    }

    public string[] allLuaConfig;
    public string[] allMediators;
}
