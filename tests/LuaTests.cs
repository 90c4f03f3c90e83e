/*
 * Drives the SDK wrappers from Lua through one SLua state per test. Chunks run through Run, the
 * fake Engine advances frames or delivers native messages, and the test then reads back what the
 * Lua function record stored. The constructor resets Engine and defines a global events list and
 * record, so each assertion on events sees only that test's calls, in order. Type errors raised
 * inside Lua are caught with pcall, so a test can check that an assignment fails and leaves the
 * field as it was.
 */
using SLua;
using UnityEngine;
using Xunit;

public class LuaTests
{
    /// <summary>
    /// xUnit builds a new LuaTests for every test, so Lua globals such as b or banner never carry
    /// over between tests.
    /// </summary>
    LuaState lua = new LuaState();

    public LuaTests()
    {
        Engine.Reset();
        // record stores tostring(e) because table.concat rejects booleans and nil, and tests
        // record values such as b.isShow.
        lua.doString("events = {} function record(e) events[#events + 1] = tostring(e) end");
    }

    object Run(string chunk)
    {
        // Returns the chunk's own return value, which the tests compare against expected strings.
        return lua.doString(chunk);
    }

    [Fact]
    public void BannerFieldsAndMethodsFromLua()
    {
        Assert.Equal("id7 3 4 5 6 true true 99 nil nil", Run(@"
            b = IxveViaSDK_CSJ_BannerNative()
            b.id = 'id7' b.x = 3 b.y = 4 b.width = 5 b.height = 6 b.isCached = true b.isShow = true b.GUID = 99
            b.adSlot = nil b.nBanner = nil
            return table.concat({ b.id, b.x, b.y, b.width, b.height, tostring(b.isCached), tostring(b.isShow), b.GUID, tostring(b.adSlot), tostring(b.nBanner) }, ' ')"));
        // Trace: eventCallBack is set to record, then '+=' adds f, so RenderSuc gives "RenderSuc
        // f:RenderSuc suc:id7". After '-=' drops f, RenderErr gives "RenderErr err:id7", and Error
        // fires err once more.
        Run(@"
            local f = function(e) record('f:' .. e) end
            b.eventCallBack = record
            b.eventCallBack = { '+=', f }
            b.suc = function(bn) record('suc:' .. bn.id) end
            b.err = { '+=', function(bn) record('err:' .. bn.id) end }
            b:HandleEvent('RenderSuc')
            b.eventCallBack = { '-=', f }
            b:HandleEvent('RenderErr')
            b:Error()
            record(b:CheckTimeEnough())
            b:Show() b:Hide() b:Destory()
            record(b.isShow)");
        // The two falses come from CheckTimeEnough and from isShow after Hide and Destory.
        Assert.Equal("RenderSuc f:RenderSuc suc:id7 RenderErr err:id7 err:id7 false false", Run("return table.concat(events, ' ')"));
    }

    [Fact]
    public void WrongTypesRaiseLuaErrors()
    {
        // Every pcall fails because the value has the wrong type for its slot: a string or a
        // fractional number for an int field, a boolean as an event name, a number as a callback.
        // b.x keeps 1 and id stays nil.
        Assert.Equal("false false false false 1 nil", Run(@"
            b = IxveViaSDK_CSJ_BannerNative() b.x = 1
            local r1 = pcall(function() b.x = 'abc' end)
            local r2 = pcall(function() b.x = 1.5 end)
            local r3 = pcall(function() b:HandleEvent(true) end)
            local r4 = pcall(function() b.suc = 5 end)
            return table.concat({ tostring(r1), tostring(r2), tostring(r3), tostring(r4), b.x, tostring(b.id) }, ' ')"));
        // The error text names the expected type, here string for id.
        Assert.Contains("string expected", (string)Run("local ok, e = pcall(function() b.id = {} end) return e"));
    }

    [Fact]
    public void SdkBannerEventsReachLua()
    {
        // The banner is created on the C# side, published as a Lua global, and gets its callbacks
        // from Lua afterwards.
        lua["banner"] = IxveViaSDK_TTCSJ.instance.CreateBannerAD("945", 10, 20, 300, 100, null, null);
        Run("banner.eventCallBack = record banner.suc = function(bn) record('loaded ' .. tostring(bn.isCached)) end banner:StartLoad()");
        // Two frames let the load finish, so isCached is already true when suc runs.
        Engine.Frames(2);
        Assert.Equal("RenderSuc loaded true", Run("return table.concat(events, ' ')"));
    }

    [Fact]
    public void RewardVideoPlaysFromLua()
    {
        // The load callback stores the video in a Lua global, and the next line depends on it
        // having run by then.
        IxveViaSDK_TTCSJ.instance.LoadAwardVideo("946", "p1", "Gold", 5, "", v => lua["video"] = v, null);
        Run("video:Play(record)");
        // Play reports its events to record in this order.
        Assert.Equal("OnShow Complete RewardVerify Close", Run("return table.concat(events, ' ')"));
        Assert.NotNull(Run("return video.ad"));
    }

    [Fact]
    public void MobLinkFromLua()
    {
        Run(@"
            IxveViaSDK_MobLink.key = 'k1' IxveViaSDK_MobLink.path = '/p'
            IxveViaSDK_MobLink.onRestore = function() record('restored ' .. IxveViaSDK_MobLink.cacheExt) end
            IxveViaSDK_MobLink.instance:Init()
            IxveViaSDK_MobLink.instance:GetMobID('u1', function(id) record('id ' .. id) end, function(e) record('fail ' .. e) end)");
        Assert.True(Engine.Logged("MobLinkAPI.Init(k1, SDK_MOBLINK)"));
        Assert.True(Engine.Logged("MobLinkAPI.GetMobID(/p, u1)"));
        // The native answers are simulated by sending messages, by method name, to the receiver
        // object named SDK_MOBLINK.
        GameObject receiver = GameObject.Find("SDK_MOBLINK");
        receiver.SendMessage("GetMobIDCallBack", "m-1");
        receiver.SendMessage("GetMobIDErrorCallBack", "timeout");
        receiver.SendMessage("RestoreCallBack", "ext");
        Assert.Equal("id m-1 fail timeout restored ext", Run("return table.concat(events, ' ')"));
        Assert.Equal("k1 /p", Run("return IxveViaSDK_MobLink.key .. ' ' .. IxveViaSDK_MobLink.path"));
        // The class has no Lua constructor and is reached only through instance.
        Assert.Contains("no constructor", (string)Run("local ok, e = pcall(function() return IxveViaSDK_MobLink() end) return e"));
    }
}
