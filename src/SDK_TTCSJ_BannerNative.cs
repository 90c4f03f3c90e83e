/*
 * Holds one express banner's request, native handles and show state, plus listener classes that
 * turn SDK callbacks into calls on these objects. StartLoad requests the ad; ExpressAdListener
 * stores the first returned ad and calls Loaded, which creates a native container with render,
 * interaction and dislike listeners. Render success marks the banner cached and calls suc, while
 * render or load failure calls err. Every interaction event also goes to eventCallBack. Show and
 * Hide toggle the container and add up visible time, which CheckTimeEnough compares with a four
 * second limit. Reward video listeners turn load and playback events into callbacks or strings.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using ByteDance.Union;
using UnityEngine;

[SLua.CustomLuaClass]
public class IxveViaSDK_CSJ_BannerNative
{
    public  ExpressAd nBanner;
    private AndroidJavaObject nContainer;
    public AdSlot adSlot;
    public string id;
    public int x;
    public int y;
    public int width;
    public int height;
    public bool isCached = false;
    public bool isShow = false;
    public Action<IxveViaSDK_CSJ_BannerNative> suc;
    public Action<IxveViaSDK_CSJ_BannerNative> err;
    public Action<string> eventCallBack;
    
    /// <summary>
    /// Seconds the banner has been visible, summed over Show and Hide pairs.
    /// </summary>
    private float showTime = 0f;
    private float maxTime = 4f;
    /// <summary>
    /// Set by Show and read by Hide.
    /// </summary>
    private float startTime = -1f;
    static int nextGUID = 0;
    public int GUID;
    public IxveViaSDK_CSJ_BannerNative(){
        // A static counter gives each new banner a distinct, increasing GUID for log lines: 0 for
        // the first, 1 for the next.
        GUID = nextGUID++;
    }
    
    public void StartLoad()
    {
        IxveViaSDK_TTCSJ.AdNative.LoadExpressBannerAd(adSlot, new ExpressAdListener(this));
    }
    
    public void Loaded(){
        // Interaction events go to HandleEvent; the dislike callback with type 1 destroys this
        // banner when the user picks a reason.
        var listener = new ExpressAdInteractionListener(HandleEvent);
        ExpressAdDislikeCallback callback = new ExpressAdDislikeCallback(1,this);
#pragma warning disable CS0618 // 类型或成员已过时
        nBanner.SetDownloadListener(new AppDownloadListener());
        // x and y are passed in screen pixels as given to CreateBannerAD; Show, Hide and Destory
        // act on the returned container.
        nContainer = NativeAdManager.Instance().ShowExpressBannerAd(IxveViaSDK_TTCSJ.GetActivity(),x,y,nBanner.handle,listener,callback);
#pragma warning restore CS0618 // 类型或成员已过时
    }
    public void Error(){
        if(err != null)
            err(this);
    }
    public void HandleEvent(string msg){
        if(eventCallBack != null)
            eventCallBack(msg);
        // isCached is set for every event, not only RenderSuc.
        isCached = true;
        if(msg == "RenderSuc"){
            if(suc != null)
                suc(this);
        }else if(msg == "RenderErr"){
            Error();
        }

    }
    
    public bool CheckTimeEnough(){
        // Example: shown 2.5 s then 2 s gives 4.5, which passes the 4 second limit; exactly 4 does
        // not.
        return showTime > maxTime;
    }
    public void Show()
    {
        Debug.Log(Time.frameCount + "[MINI_BANNER] ShowBanner GUID is " + GUID);
        // Real time is used so scaled or paused game time does not affect the show limit.
        startTime = Time.realtimeSinceStartup; 
        isShow = true;
        NativeAdManager.Instance().ShowBannerContainer(nContainer);
    }
    
    public void Hide()
    {
        isShow = false;
        // Adds the span since the last Show, so repeated Show and Hide pairs accumulate.
        showTime += Time.realtimeSinceStartup - startTime;
        Debug.Log(Time.frameCount + "[MINI_BANNER] Hide GUID is " + GUID + " show time is " + showTime);
        NativeAdManager.Instance().HideBannerContainer(nContainer);
    }
    
    /// <summary>
    /// Releases only the native objects that exist, so a banner that never loaded can be destroyed;
    /// it does not remove itself from any queue.
    /// </summary>
    public void Destory(){
        isShow = false;
        if (nBanner != null)
        {
            NativeAdManager.Instance().DestoryExpressAd(nBanner.handle);
        }
        if (nContainer != null)
        {
            NativeAdManager.Instance().DestoryExpressAdContainer(nContainer);
        }

        
    }
}


class AppDownloadListener : IAppDownloadListener
{
}

/// <summary>
/// Builds a fresh wrapper for each plain reward video load; express loads are ignored.
/// </summary>
class RewardVideoAdListener : IRewardVideoAdListener
{
    private Action<IxveViaSDK_CSJ_RewardVideoNative> callback = null;
    private Action error = null;
    private IxveViaSDK_CSJ_RewardVideoNative slot;
    public RewardVideoAdListener(Action<IxveViaSDK_CSJ_RewardVideoNative> callback , Action error){
        this.callback = callback;
        this.error = error;
    }
    
    /// <summary>
    /// The error callback gets no code or message; only the message is logged.
    /// </summary>
    public void OnError(int code, string message)
    {
        Debug.LogError(Time.frameCount + "OnRewardError: " + message);
        if(error != null)
            error();
    }

    public void OnRewardVideoAdLoad(RewardVideoAd ad)
    {
        Debug.Log(Time.frameCount + "OnRewardVideoAdLoad");
        slot = new IxveViaSDK_CSJ_RewardVideoNative();slot.ad = ad;
        if(callback != null)
            callback(slot);
    }

    public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
    { }

    public void OnRewardVideoCached()
    {
        Debug.Log(Time.frameCount + "OnRewardVideoCached");
    }
}

/// <summary>
/// Has the same constructor as RewardVideoAdListener, but only OnError calls back.
/// </summary>
class ExpressRewardVideoAdListener : IRewardVideoAdListener
{
    private Action<IxveViaSDK_CSJ_RewardVideoNative> callback = null;
    private Action error = null;
    private IxveViaSDK_CSJ_RewardVideoNative slot;
    public ExpressRewardVideoAdListener(Action<IxveViaSDK_CSJ_RewardVideoNative> callback , Action error){
        this.callback = callback;
        this.error = error;
    }
    
    public void OnError(int code, string message)
    {
        Debug.LogError(Time.frameCount + "OnRewardError: " + message);
        if(error != null)
            error();
    }

    public void OnRewardVideoAdLoad(RewardVideoAd ad)
    {
        Debug.Log(Time.frameCount + "OnRewardVideoAdLoad");
    }

    public void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad)
    {
    }

    public void OnRewardVideoCached()
    {
        Debug.Log(Time.frameCount + "OnExpressRewardVideoCached");
    }
}

/// <summary>
/// Maps each playback event to a fixed string: OnShow, Click, Close, Complete, Error and
/// RewardVerify. The verify flag, amount and name are only logged, not passed on.
/// </summary>
class RewardAdInteractionListener : IRewardAdInteractionListener
{
    Action<string> callback;
    public RewardAdInteractionListener(Action<string> callback){
        this.callback = callback;
    }
    public void OnAdShow()
    {
        if (callback != null)
            callback("OnShow");
        Debug.Log(Time.frameCount + "rewardVideoAd show");
    }

    public void OnAdVideoBarClick()
    {
        Debug.Log(Time.frameCount + "rewardVideoAd bar click");
        if (callback != null)
            callback("Click");
    }

    public void OnAdClose()
    {
        Debug.Log(Time.frameCount + "rewardVideoAd close");
        if (callback != null)
            callback("Close");
    }

    public void OnVideoComplete()
    {
        Debug.Log(Time.frameCount + "rewardVideoAd complete");
        if (callback != null)
            callback("Complete");
    }

    public void OnVideoError()
    {
        Debug.LogError(Time.frameCount + "rewardVideoAd error");
        if (callback != null)
            callback("Error");
    }

    public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        Debug.Log(Time.frameCount + "verify:" + rewardVerify + " amount:" + rewardAmount +
                " name:" + rewardName);
        if (callback != null)
            callback("RewardVerify");
    }
}

//banner
class ExpressAdListener : IExpressAdListener
{
    IxveViaSDK_CSJ_BannerNative banner;
    public ExpressAdListener(IxveViaSDK_CSJ_BannerNative banner){
        this.banner = banner;
    }
    public void OnError(int code, string message)
    {
        Debug.Log(Time.frameCount + "onExpressAdError: " + message);
        banner.Error();
    }

    public void OnExpressAdLoad(List<ExpressAd> ads)
    {
        Debug.Log(Time.frameCount + "OnExpressAdLoad");
        IEnumerator<ExpressAd> enumerator = ads.GetEnumerator();
        // Only the first ad in the list is kept; with an empty list nBanner stays unset and Loaded
        // still runs.
        if (enumerator.MoveNext())
        {
            banner.nBanner = enumerator.Current;
        }
        banner.Loaded();
    }
}

//容器相关的在SDK中维护
class ExpressAdInteractionListener : IExpressAdInteractionListener
{
    /// <summary>
    /// Strings passed on are Click, Show, RenderErr, RenderSuc and Close; HandleEvent reacts only
    /// to RenderSuc and RenderErr.
    /// </summary>
    Action<string> callback;
    public ExpressAdInteractionListener(Action<string> callback){
        this.callback = callback;
    }
    public void OnAdClicked(ExpressAd ad)
    {
        Debug.Log(Time.frameCount + "express OnAdClicked");
        if (callback != null)
            callback("Click");
    }

    public void OnAdShow(ExpressAd ad)
    {
        Debug.Log(Time.frameCount + "express OnAdShow");
        if (callback != null)
            callback("Show");
    }

    public void OnAdViewRenderError(ExpressAd ad,int code, string message)
    {
        Debug.Log(Time.frameCount + "express OnAdViewRenderError");
        if (callback != null)
            callback("RenderErr");
    }

    public void OnAdViewRenderSucc(ExpressAd ad,float width, float height)
    {
        Debug.Log(Time.frameCount + "express OnAdViewRenderSucc");
        if (callback != null)
            callback("RenderSuc");
    }

    public void OnAdClose(ExpressAd ad)
    {
        Debug.Log(Time.frameCount + "express OnAdClose,type");
        if(callback != null)
            callback("Close");
    }

}

//关闭广告的回调
class ExpressAdDislikeCallback : IDislikeInteractionListener
{
    /// <summary>
    /// Only type 1 has an action, destroying the banner; other types just log.
    /// </summary>
    private int type;

    private IxveViaSDK_CSJ_BannerNative banner;

    public ExpressAdDislikeCallback(int type,IxveViaSDK_CSJ_BannerNative banner)
    {
        this.type = type;
        this.banner = banner;
    }

    public void OnCancel()
    {
        Debug.Log(Time.frameCount + "express dislike OnCancel");
    }

    public void OnSelected(int var1, string var2)
    {
        Debug.Log(Time.frameCount + "express dislike OnSelected:" + var2);
        switch (type)
        {
            case 1:
                banner.Destory();
                break;
        }
    }

}
