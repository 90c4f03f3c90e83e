/*
 * Bridges WeChat login, logout, image sharing and the install check to a Java class. Login stores
 * the callback and passes the receiver name and the method name LoginCallBack to Java. Java later
 * returns the result through LoginCallBack.
 */
using System;
using UnityEngine;

[SLua.CustomLuaClass]
public class IxveViaSDK_WeChat : MonoBehaviour, ISington
{
    static string java_class = "com.sloth.netcat.android.wxapi.WxLoginAPI";
    static string receiver = "SDK_WECHAT";
    Action<string> eventLogin;
    public static IxveViaSDK_WeChat instance
    {
        get
        {
            return SingtonMng.GetMono<IxveViaSDK_WeChat>();
        }
    }

    public void SingtonInit()
    {
        gameObject.name = receiver;
    }
    
    public void Login(Action<string> callback)
    {
        eventLogin = callback;
        AndroidDevTools.CallJavaStatic(java_class, "Login", receiver, "LoginCallBack");
    }
    
    public void Logout()
    {
        AndroidDevTools.CallJavaStatic(java_class, "Logout");
    }
    
    public void LoginCallBack(string rst)
    {
        // Login must have run first, since eventLogin is invoked without a null check.
        eventLogin(rst);
    }
    
    public void ShareImage(string path, int scene)
    {
        AndroidDevTools.CallJavaStatic(java_class, "ShareImage", path, scene, "0");
    }
    
    public bool isInstalled()
    {
        return AndroidDevTools.CallJavaStatic<bool>(java_class, "isInstalled");
    }
}
