/*
 * Forwards event reports and user ID changes to a static Java class through AndroidDevTools,
 * passing each argument straight through without checks. SingtonInit only renames the GameObject.
 */
using UnityEngine;
using Collections = System.Collections;

[SLua.CustomLuaClass]
public class IxveViaSDK_TT : MonoBehaviour, ISington
{
    static string java_class = "com.ixvevia.ixvevia_tt.TTADTrackAPI";
    static string receiver = "SDK_TT";
    public static IxveViaSDK_TT instance
    {
        get
        {
            return SingtonMng.GetMono<IxveViaSDK_TT>();
        }
    }
     
    public void SingtonInit()
    {
        gameObject.name = receiver;
    }

    public void Report(string json)
    {
        // The json string is not parsed or checked here.
        AndroidDevTools.CallJavaStatic(java_class, "UpdateEvent", json);
    }
    
    public void SetUserID(string id){
        AndroidDevTools.CallJavaStatic(java_class, "SetUserId", id);
    }
    
    public void ClearUserID(){
        AndroidDevTools.CallJavaStatic(java_class, "ClearUserId");
    }
}
