// Stand-in for the Pangle ad SDK (ByteDance.Union): the listener interfaces the game implements.
using System.Collections.Generic;

namespace ByteDance.Union
{
    public interface IExpressAdListener
    {
        void OnError(int code, string message);
        void OnExpressAdLoad(List<ExpressAd> ads);
    }

    public interface IExpressAdInteractionListener
    {
        void OnAdClicked(ExpressAd ad);
        void OnAdShow(ExpressAd ad);
        void OnAdViewRenderError(ExpressAd ad, int code, string message);
        void OnAdViewRenderSucc(ExpressAd ad, float width, float height);
        void OnAdClose(ExpressAd ad);
    }

    public interface IRewardVideoAdListener
    {
        void OnError(int code, string message);
        void OnRewardVideoAdLoad(RewardVideoAd ad);
        void OnExpressRewardVideoAdLoad(ExpressRewardVideoAd ad);
        void OnRewardVideoCached();
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnAdVideoBarClick();
        void OnAdClose();
        void OnVideoComplete();
        void OnVideoError();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
    }

    public interface IDislikeInteractionListener
    {
        void OnCancel();
        void OnSelected(int var1, string var2);
    }

    /// <summary>
    /// This interface is empty in this stub; the Pangle SDK interface declares download-progress
    /// callbacks that an implementer must provide.
    /// </summary>
    public interface IAppDownloadListener
    {
    }
}
