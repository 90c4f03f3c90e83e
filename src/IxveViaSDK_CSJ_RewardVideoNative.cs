/*
 * Wraps a loaded reward video; Play attaches listeners that forward playback and reward events as
 * strings to callback, then shows the ad.
 */
using ByteDance.Union;
using System;

[SLua.CustomLuaClass]
public class IxveViaSDK_CSJ_RewardVideoNative{
    public RewardVideoAd ad;
    public void Play(Action<string> callback)
    {
#pragma warning disable CS0618 // 类型或成员已过时
        ad.SetRewardAdInteractionListener(new RewardAdInteractionListener(callback));
        ad.SetDownloadListener(new AppDownloadListener());
#pragma warning restore CS0618 // 类型或成员已过时
        ad.ShowRewardVideoAd();
    }
}
