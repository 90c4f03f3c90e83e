/*
 * Plain record pairing a name with a Unity object, a count, a flag and two callbacks.
 */
using System;

using UnityEngine;

internal class AssetCache
{
    public string name;
    public UnityEngine.Object asset;
    public int refCount;
    public bool isFinish;
    public Action<UnityEngine.Object> comp;
    public Action error;
}
