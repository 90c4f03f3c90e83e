using System;
using System.Collections.Generic;
using UnityEngine;

public class SingtonMng
{
    private static Dictionary<Type, MonoBehaviour> monos = new Dictionary<Type, MonoBehaviour>();

    /// <summary>
    /// The first call makes T on a GameObject of its own, kept across scene loads, and runs its
    /// SingtonInit; later calls give the same T until Destroy.
    /// </summary>
    public static T GetMono<T>() where T : MonoBehaviour, ISington
    {
        MonoBehaviour mono;
        if (!monos.TryGetValue(typeof(T), out mono) || mono == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            GameObject.DontDestroyOnLoad(go);
            T t = go.AddComponent<T>();
            monos[typeof(T)] = t;
            t.SingtonInit();
            mono = t;
        }
        return (T)mono;
    }

    public static void Destroy()
    {
        foreach (MonoBehaviour mono in monos.Values)
        {
            if (mono != null)
            {
                GameObject.Destroy(mono.gameObject);
            }
        }
        monos.Clear();
    }
}
