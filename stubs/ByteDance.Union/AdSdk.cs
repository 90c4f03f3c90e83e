// Stand-in for the Pangle ad SDK (ByteDance.Union): no ad service is reached. A load with a code id answers
// one ad, a banner renders on a frame after it is placed, and a reward video plays through.
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public enum AdOrientation
    {
        Vertical,
        Horizontal
    }

    public sealed class AdSlot
    {
        internal string codeId;
        internal int width;
        internal int height;
        internal string rewardName;
        internal int rewardAmount;

        public sealed class Builder
        {
            AdSlot slot = new AdSlot();

            public Builder SetCodeId(string codeId)
            {
                slot.codeId = codeId;
                return this;
            }

            public Builder SetExpressViewAcceptedSize(float width, float height)
            {
                slot.width = (int)width;
                slot.height = (int)height;
                return this;
            }

            /// <summary>
            /// This setter, and those for image size, ad count, orientation, user id and media
            /// extra, drop their value in this stub; the Pangle builder passes them on with the ad
            /// request.
            /// </summary>
            public Builder SetSupportDeepLink(bool support)
            {
                return this;
            }

            public Builder SetImageAcceptedSize(int width, int height)
            {
                return this;
            }

            public Builder SetAdCount(int count)
            {
                return this;
            }

            public Builder SetOrientation(AdOrientation orientation)
            {
                return this;
            }

            public Builder SetRewardName(string name)
            {
                slot.rewardName = name;
                return this;
            }

            public Builder SetRewardAmount(int amount)
            {
                slot.rewardAmount = amount;
                return this;
            }

            public Builder SetUserID(string id)
            {
                return this;
            }

            public Builder SetMediaExtra(string extra)
            {
                return this;
            }

            public AdSlot Build()
            {
                return slot;
            }
        }
    }

    public static class SDK
    {
        public static AdNative CreateAdNative()
        {
            return new AdNative();
        }
    }

    public sealed class AdNative
    {
        /// <summary>
        /// The listener is called before this method returns; the Pangle SDK fetches ads over the
        /// network and calls the listener later.
        /// </summary>
        public void LoadExpressBannerAd(AdSlot adSlot, IExpressAdListener listener)
        {
            if (adSlot == null || string.IsNullOrEmpty(adSlot.codeId))
            {
                listener.OnError(40004, "no code id");
                return;
            }
            listener.OnExpressAdLoad(new List<ExpressAd> { new ExpressAd(adSlot) });
        }

        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            if (adSlot == null || string.IsNullOrEmpty(adSlot.codeId))
            {
                listener.OnError(40004, "no code id");
                return;
            }
            listener.OnRewardVideoAdLoad(new RewardVideoAd(adSlot));
            listener.OnRewardVideoCached();
        }
    }

    public sealed class ExpressAd
    {
        internal static Dictionary<int, ExpressAd> loaded = new Dictionary<int, ExpressAd>();
        static int handles;
        internal AdSlot slot;
        public int handle;

        internal ExpressAd(AdSlot slot)
        {
            this.slot = slot;
            handle = ++handles;
            loaded[handle] = this;
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }
    }

    public sealed class ExpressRewardVideoAd
    {
    }

    public sealed class RewardVideoAd
    {
        AdSlot slot;
        IRewardAdInteractionListener listener;

        internal RewardVideoAd(AdSlot slot)
        {
            this.slot = slot;
        }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            this.listener = listener;
        }

        public void SetDownloadListener(IAppDownloadListener listener)
        {
        }

        /// <summary>
        /// Every event, including a verified reward, fires before this method returns. In the
        /// Pangle SDK these events follow the actual playback, and a user can close the ad early
        /// without a reward.
        /// </summary>
        public void ShowRewardVideoAd()
        {
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnRewardVerify(true, slot.rewardAmount, slot.rewardName);
            listener.OnAdClose();
        }
    }

    // Places banners on the device's screen; a placed banner renders on a later frame.
    public sealed class NativeAdManager
    {
        static NativeAdManager instance;
        List<PendingRender> pending = new List<PendingRender>();

        class PendingRender
        {
            internal int frame;
            internal ExpressAd ad;
            internal IExpressAdInteractionListener listener;
        }

        class RenderLoop : MonoBehaviour
        {
            void Update()
            {
                foreach (PendingRender p in Instance().pending.ToArray())
                {
                    if (Time.frameCount > p.frame && Instance().pending.Remove(p))
                    {
                        p.listener.OnAdViewRenderSucc(p.ad, p.ad.slot.width, p.ad.slot.height);
                    }
                }
            }
        }

        public static NativeAdManager Instance()
        {
            if (instance == null)
            {
                instance = new NativeAdManager();
                GameObject go = new GameObject("NativeAdManager");
                Object.DontDestroyOnLoad(go);
                go.AddComponent<RenderLoop>();
            }
            return instance;
        }

        public AndroidJavaObject ShowExpressBannerAd(AndroidJavaObject activity, int x, int y, int handle, IExpressAdInteractionListener listener, IDislikeInteractionListener dislike)
        {
            pending.Add(new PendingRender { frame = Time.frameCount, ad = ExpressAd.loaded[handle], listener = listener });
            return new AndroidJavaObject("ExpressAdContainer", x, y);
        }

        public void ShowBannerContainer(AndroidJavaObject container)
        {
            Debug.Log("[Pangle] show " + container);
        }

        public void HideBannerContainer(AndroidJavaObject container)
        {
            Debug.Log("[Pangle] hide " + container);
        }

        public void DestoryExpressAd(int handle)
        {
            ExpressAd.loaded.Remove(handle);
            pending.RemoveAll(p => p.ad.handle == handle);
        }

        public void DestoryExpressAdContainer(AndroidJavaObject container)
        {
            Debug.Log("[Pangle] destroy " + container);
        }
    }
}
