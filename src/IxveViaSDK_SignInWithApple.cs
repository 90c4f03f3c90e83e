/*
 * Runs Apple sign-in and reports the result to a stored callback as one JSON string. The instance
 * comes from SingtonMng, and SingtonInit must run before Login because it attaches the plugin
 * component that Login uses. On the iOS player the plugin calls OnLogin. OnLogin encodes either
 * the user's name, id, token, detection status and email with code 0, or the error text with code
 * -1.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SignInWithApple;

[SLua.CustomLuaClass]
public class IxveViaSDK_SignInWithApple : MonoBehaviour, ISington
{
    static string receiver = "SDK_SignInWithApple";
    public static IxveViaSDK_SignInWithApple instance
    {
        get
        {
            return SingtonMng.GetMono<IxveViaSDK_SignInWithApple>();
        }
    }
    SignInWithApple sdk;

    Action<string> callback;
    public void SingtonInit()
    {
        gameObject.name = receiver;
        sdk = gameObject.AddComponent<SignInWithApple>();
    }

    /// <summary>
    /// On iOS the plugin login starts and OnLogin answers with its result. Elsewhere callback is
    /// called at once with code -1 and a msg.
    /// </summary>
    public void Login(Action<string> cb)
    {
        // Stored before the platform check so both paths answer through it; a second Login before
        // OnLogin arrives replaces it, and the first caller gets no answer.
        callback = cb;
        Debug.Log("Sign in with Apple login Begin");
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            sdk.Login(OnLogin);
            return;
        }
        // Outside iOS the answer comes synchronously, before Login returns.
        Hashtable maparg = new Hashtable();
        maparg.Add("code", -1);
        maparg.Add("msg", "该平台不支持苹果账号登录");
        string json = MiniJSON.jsonEncode(maparg);

        Debug.LogError("Sign in with apple err call back " + json);
        if (callback != null)
            callback(json);
    }

    void OnLogin(SignInWithApple.CallbackArgs args)
    {
        Debug.Log("Sign in with Apple login has completed.");
        Debug.LogFormat("credentialState:{0},error:{1},userInfo.displayName:{2},userInfo.email:{3},userInfo.userDetectionStatus:{4},userInfo.userId:{5}",
            args.credentialState, args.error, args.userInfo.displayName, args.userInfo.email, args.userInfo.userDetectionStatus, args.userInfo.userId);
        // A null or empty error means success; status is sent as the enum's name.
        if (String.IsNullOrEmpty(args.error))
        {
            // With no stored callback, the result is visible only in the log lines above.
            if (callback != null)
            {
                Hashtable maparg = new Hashtable();
                maparg.Add("code", 0);
                maparg.Add("name", args.userInfo.displayName);
                maparg.Add("id", args.userInfo.userId);
                maparg.Add("token", args.userInfo.idToken);
                maparg.Add("status", args.userInfo.userDetectionStatus.ToString());
                maparg.Add("email", args.userInfo.email);
                string json = MiniJSON.jsonEncode(maparg);

                Debug.Log("Sign in with apple suc call back");
                callback(json);
            }
        }
        else
        {
            if (callback != null)
            {
                Debug.LogError("Sign in with apple err call back " + args.error);
                Hashtable mapargs = new Hashtable();
                mapargs.Add("code", -1);
                mapargs.Add("msg", args.error);
                string json = MiniJSON.jsonEncode(mapargs);
                callback(json);
            }
        }
    }
}
