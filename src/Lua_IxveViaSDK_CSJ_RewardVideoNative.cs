/*
 * Exposes IxveViaSDK_CSJ_RewardVideoNative to Lua through a no-argument constructor, a Play call
 * that forwards a string callback, and read and write access to the SDK ad object in its ad field.
 * Each entry point takes self from slot 1 and any argument from slot 2, pushes true before its
 * results, and returns error's count on any exception.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_IxveViaSDK_CSJ_RewardVideoNative : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_RewardVideoNative video = new IxveViaSDK_CSJ_RewardVideoNative();
            pushValue(l, true);
            pushValue(l, video);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Play(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_RewardVideoNative self = (IxveViaSDK_CSJ_RewardVideoNative)checkSelf(l);
            System.Action<string> callBack;
            // Unlike the delegate property setters, Play discards checkDelegate's op code.
            // Whatever delegate checkDelegate produces from slot 2 is passed straight to Play.
            LuaDelegation.checkDelegate(l, 2, out callBack);
            self.Play(callBack);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_ad(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_RewardVideoNative self = (IxveViaSDK_CSJ_RewardVideoNative)checkSelf(l);
            pushValue(l, true);
            // The SDK ad object is pushed as userdata. It is nil before any ad is assigned.
            pushValue(l, self.ad);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_ad(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_RewardVideoNative self = (IxveViaSDK_CSJ_RewardVideoNative)checkSelf(l);
            ByteDance.Union.RewardVideoAd value;
            // If checkType cannot convert slot 2 to the SDK's RewardVideoAd type, the catch runs
            // before the assignment, so ad is left unchanged.
            checkType(l, 2, out value);
            self.ad = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "IxveViaSDK_CSJ_RewardVideoNative");
        addMember(l, Play);
        // ad is registered as an instance property, so scripts read and write it on an object made
        // through constructor.
        addMember(l, "ad", get_ad, set_ad, true);
        createTypeMetatable(l, constructor, typeof(IxveViaSDK_CSJ_RewardVideoNative));
    }
}
