/*
 * Builds ad requests for the ad SDK. Banner slots are returned unloaded inside a BannerNative for
 * the caller to start. Reward videos are loaded at once and delivered through
 * RewardVideoAdListener. The shared AdNative and the Android activity are created lazily on first
 * use and cached in static fields for all instances. Pixel sizes go through a Java helper that
 * converts them to dip before they enter the banner slot.
 */
using ByteDance.Union;
using System;
using UnityEngine;

[SLua.CustomLuaClass]
public class IxveViaSDK_TTCSJ : MonoBehaviour, ISington
{
    static string java_class = "com.ixvevia.ixvevia_csj_ad.CsjADAPI";
    static string receiver = "SDK_TTCSJ";
    static string clz_JavaClazz = "com.ixvevia.ane.NAPI";
    private static AdNative adNative;
    private static AndroidJavaObject activity;
    public static AdNative AdNative
    {
        get
        {
            if (adNative == null)
            {
                adNative = SDK.CreateAdNative();
            }
            return adNative;
        }
    }
    public static IxveViaSDK_TTCSJ instance
    {
        get
        {
            return SingtonMng.GetMono<IxveViaSDK_TTCSJ>();
        }
    }
    
    public void SingtonInit()
    {
        gameObject.name = receiver;
    }
    
    private static int  dip2px(int v){
        return AndroidDevTools.CallJavaStatic<int>(clz_JavaClazz, "dip2px", v);
    }
    
    private static int  px2dip(int v){
        return AndroidDevTools.CallJavaStatic<int>(clz_JavaClazz, "px2dip", v);
    }

    public IxveViaSDK_CSJ_BannerNative CreateBannerAD(string id ,int x ,int y  ,int width , int height , 
    Action<IxveViaSDK_CSJ_BannerNative> suc ,Action<IxveViaSDK_CSJ_BannerNative> err){
        // Width and height arrive in screen pixels and are converted to dip for the express view
        // size; x and y stay in pixels and are only stored on the returned object.
        AdSlot mAdSlot = new AdSlot.Builder()
            .SetCodeId(id)
            .SetExpressViewAcceptedSize(px2dip(width),px2dip(height))
            .SetSupportDeepLink(true)
#pragma warning disable CS0618 // 类型或成员已过时
            .SetImageAcceptedSize(1080, 1920)
#pragma warning restore CS0618 // 类型或成员已过时
            .SetAdCount(1)
            .SetOrientation(AdOrientation.Horizontal)
            .Build();
            // Nothing is loaded yet; the caller must call StartLoad on the result.
            return new IxveViaSDK_CSJ_BannerNative(){id = id,x = x,y= y,width = width,height = height,suc = suc,err = err,adSlot = mAdSlot};
    }
    
    public void LoadAwardVideo(string id, string pid,string rewardName, int rewardAmount,string extra, Action<IxveViaSDK_CSJ_RewardVideoNative> callback , Action error)
    {
        AdSlot mAdSlot = new AdSlot.Builder()
                .SetCodeId(id)
                .SetSupportDeepLink(true)
#pragma warning disable CS0618 // 类型或成员已过时
                  .SetImageAcceptedSize(1080, 1920)
#pragma warning restore CS0618 // 类型或成员已过时
                .SetRewardName(rewardName)
                .SetRewardAmount(rewardAmount)
                .SetUserID(pid)
                .SetMediaExtra(extra)
                .SetOrientation(AdOrientation.Vertical)
                .Build();
        // On success, callback receives a wrapper holding the loaded ad; on failure, error is
        // called with no details.
        AdNative.LoadRewardVideoAd(mAdSlot, new RewardVideoAdListener(callback , error));
    }
    
    public static AndroidJavaObject GetActivity(){
        // Cached after the first lookup, so the activity found by the first call is reused.
        if(activity == null)
            activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        return activity;
    }
}
