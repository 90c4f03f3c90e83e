using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests
{
    public AdTests()
    {
        Engine.Reset();
    }

    static int Count(string text)
    {
        return Engine.log.Count(line => line.Contains(text));
    }

    [Fact]
    public void RewardVideoPlaysThroughWithTheCallersReward()
    {
        IxveViaSDK_CSJ_RewardVideoNative video = null;
        int errors = 0;
        IxveViaSDK_TTCSJ.instance.LoadAwardVideo("946", "p1", "Gold", 5, "{}", v => video = v, () => errors++);
        List<string> events = new List<string>();
        video.Play(events.Add);
        Assert.Equal(new[] { "OnShow", "Complete", "RewardVerify", "Close" }, events);
        Assert.True(Engine.Logged("verify:True amount:5 name:Gold"));

        IxveViaSDK_TTCSJ.instance.LoadAwardVideo("", "p1", "Gold", 5, "{}", v => video = null, () => errors++);
        Assert.Equal(1, errors);
        Assert.NotNull(video);
    }

    [Fact]
    public void BannerLoadsRendersAndCountsShownTime()
    {
        IxveViaSDK_CSJ_BannerNative loaded = null, failed = null;
        IxveViaSDK_CSJ_BannerNative banner = IxveViaSDK_TTCSJ.instance.CreateBannerAD("947", 10, 20, 300, 100, b => loaded = b, b => failed = b);
        List<string> events = new List<string>();
        banner.eventCallBack = events.Add;
        Assert.False(banner.isCached);
        Assert.Null(banner.nBanner);
        banner.StartLoad();
        Assert.False(banner.isCached);
        Engine.Frames(1);
        Assert.True(banner.isCached);
        Assert.Same(banner, loaded);
        Assert.Equal(new[] { "RenderSuc" }, events);

        banner.Show();
        Assert.True(Engine.Logged("show ExpressAdContainer(10, 20)"));
        Engine.Frames(10);
        banner.Hide();
        Assert.False(banner.CheckTimeEnough());
        banner.Show();
        Engine.Frames(6);
        banner.Hide();
        Assert.False(banner.CheckTimeEnough());
        banner.Show();
        Engine.Frames(1);
        banner.Hide();
        Assert.True(banner.CheckTimeEnough());
        Assert.True(Engine.Logged("hide ExpressAdContainer(10, 20)"));
        banner.Destory();
        Assert.True(Engine.Logged("destroy ExpressAdContainer(10, 20)"));
        Assert.Null(failed);

        banner.HandleEvent("RenderErr");
        Assert.Same(banner, failed);
        IxveViaSDK_CSJ_BannerNative empty = IxveViaSDK_TTCSJ.instance.CreateBannerAD("", 0, 0, 1, 1, null, b => failed = b);
        empty.StartLoad();
        Assert.Same(empty, failed);
        new IxveViaSDK_CSJ_BannerNative().Destory();
    }

    static GameObject Slot(string adid, List<string> events)
    {
        Screen.SetResolution(1080, 1920, true);
        GameObject cam = new GameObject("Main Camera", typeof(Camera));
        GameObject go = new GameObject("slot", typeof(RectTransform));
        go.SetActive(false);
        go.transform.SetParent(cam.transform);
        RectTransform rect = (RectTransform)go.transform;
        rect.position = new Vector3(540, 175, 0);
        rect.sizeDelta = new Vector2(600, 150);
        IxveViaSDK_TTCSJ_Banner slot = go.AddComponent<IxveViaSDK_TTCSJ_Banner>();
        slot.adid = adid;
        slot.ID = "main";
        IxveViaSDK_TTCSJ_Banner.callback = (a, id, e) => events.Add(a + "/" + id + "/" + e);
        go.SetActive(true);
        return go;
    }

    [Fact]
    public void BannerSlotQueuesShowsHidesAndSwaps()
    {
        List<string> events = new List<string>();
        GameObject go = Slot("948", events);
        Engine.Frames(1);
        Assert.True(Engine.Logged("Request Banner 240 1670 600 150"));
        Assert.Equal(0, Count("[Pangle] show"));
        Engine.Frames(2);
        Assert.Equal(2, Count("Request Banner"));
        Assert.Equal(1, Count("[Pangle] show ExpressAdContainer(240, 1670)"));
        Assert.Equal(new[] { "948/main/RenderSuc", "948/main/RenderSuc" }, events);

        Engine.Frames(20);
        go.SetActive(false);
        Assert.Equal(1, Count("[Pangle] hide ExpressAdContainer(240, 1670)"));
        go.GetComponent<IxveViaSDK_TTCSJ_Banner>().SetDelayNextShow(1f);
        go.SetActive(true);
        Engine.Frames(3);
        Assert.Equal(1, Count("[Pangle] show"));
        Engine.Frames(1);
        Assert.True(Engine.Logged("USE NEXT"));
        Assert.Equal(1, Count("[Pangle] destroy"));
        Assert.Equal(2, Count("[Pangle] show"));
        Assert.Equal(3, Count("Request Banner"));

        Object.Destroy(go);
        Assert.Equal(3, Count("[Pangle] destroy"));
        Engine.Frames(4);
        Assert.Equal(3, Count("Request Banner"));
        Assert.Equal(2, events.Count);
    }

    [Fact]
    public void BannerSlotDropsAFailedBannerAndAsksAgain()
    {
        List<string> events = new List<string>();
        GameObject go = Slot("", events);
        Engine.Frames(1);
        Assert.Equal(1, Count("OnLoadError queue length is 0"));
        Engine.Frames(1);
        Assert.Equal(1, Count("OnLoadError queue length is 0"));
        Engine.Frames(1);
        Assert.Equal(2, Count("OnLoadError queue length is 0"));
        Assert.Equal(0, Count("[Pangle] show"));
    }
}
