/*
 * Connects the MobLink Java API to the game through a singleton component. The component renames
 * its object to the receiver name, so Java can send results back by message to that name. GetMobID
 * keeps one success handler and one fail handler, which the callback methods run when Java
 * answers. A restored link saves its extra text and raises onRestore. key and path are passed to
 * Java by Init and GetMobID, so they must be set before those calls.
 */
using System;
using UnityEngine;

[SLua.CustomLuaClass]
public class IxveViaSDK_MobLink : MonoBehaviour, ISington
{
    static string java_class = "com.ixvevia.ixvevia_moblink.MobLinkAPI";
    static string receiver = "SDK_MOBLINK";
    public static Action onRestore;
    public static string key = "";
    public static string path = "";
    /// <summary>
    /// The extra text of the last restored link.
    /// </summary>
    public static string cacheExt = "";
    Action<string> eventSuccess;
    Action<string> eventFail;
    public static IxveViaSDK_MobLink instance
    {
        get
        {
            return SingtonMng.GetMono<IxveViaSDK_MobLink>();
        }
    }

    public void SingtonInit()
    {
        gameObject.name = receiver;
    }

    /// <summary>
    /// Java answers by calling GetMobIDCallBack, GetMobIDErrorCallBack and RestoreCallBack on the
    /// receiver object by name.
    /// </summary>
    public void Init()
    {
        AndroidDevTools.CallJavaStatic(java_class, "Init", key, receiver);
    }

    public void GetMobID(string uri, Action<string> success, Action<string> fail)
    {
        // Only the latest pair of handlers is kept: a second GetMobID made before the first answer
        // replaces the first pair, so both answers reach the new handlers.
        eventSuccess = success;
        eventFail = fail;
        AndroidDevTools.CallJavaStatic(java_class, "GetMobID", path, uri);
    }

    public void GetMobIDCallBack(string mobID)
    {
        if (eventSuccess != null)
            eventSuccess(mobID);
    }

    public void GetMobIDErrorCallBack(string error)
    {
        if (eventFail != null)
            eventFail(error);
    }

    public void RestoreCallBack(string ext)
    {
        cacheExt = ext;
        if (onRestore != null)
            onRestore();
    }
}
