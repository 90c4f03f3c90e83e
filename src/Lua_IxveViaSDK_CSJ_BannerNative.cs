/*
 * Bridges Lua scripts to IxveViaSDK_CSJ_BannerNative. Each static function is a native callback
 * that takes its target object from Lua stack slot 1 through checkSelf, reads any argument from
 * slot 2, forwards the call or field access to the C# object, and pushes the result back. Scripts
 * drive the object through StartLoad, Loaded, Error, HandleEvent, Show, Hide and Destory. They
 * read or write its ad object, slot, id, layout numbers, flags and GUID through paired get_ and
 * set_ functions. The three delegate fields can only be assigned, appended to or removed from.
 * None of this is reachable from Lua until reg has built the type table and metatable.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua binding for IxveViaSDK_CSJ_BannerNative. Every entry point pushes true first as a success
/// flag, so the return count is always one more than the number of real results.
/// </summary>
public class Lua_IxveViaSDK_CSJ_BannerNative : LuaObject
{
    /// <summary>
    /// The MonoPInvokeCallback attribute marks each static entry point as a function that native
    /// Lua code may call back into. Ahead-of-time compiled Unity builds require this for methods
    /// handed to native code as function pointers, so every binding here carries it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        // Every body sits in a try so that a C# exception becomes a Lua error result through
        // error. Without it, the exception would unwind through the native Lua call.
        try
        {
            // A fresh object is built for each call, and no constructor arguments are read from
            // the stack, so any values Lua passes to the type call are ignored.
            IxveViaSDK_CSJ_BannerNative banner = new IxveViaSDK_CSJ_BannerNative();
            pushValue(l, true);
            pushValue(l, banner);
            return 2;
        }
        catch (Exception e)
        {
            // error's return value becomes the result count. On failure Lua receives whatever
            // error pushed instead of the success flag and object.
            return error(l, e);
        }
    }

    /// <summary>
    /// Only self is read, from slot 1. If that slot holds something other than this wrapper type,
    /// the cast throws InvalidCastException and the catch reports it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int StartLoad(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).StartLoad();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Loaded(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).Loaded();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// This Error forwards to the wrapped object's own Error method. It is unrelated to the
    /// lowercase error helper used in each catch, which reports C# exceptions.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Error(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).Error();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int HandleEvent(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            string eventName;
            // The event name comes from slot 2, after self in slot 1. A value that checkType
            // cannot read as a string ends in the catch before HandleEvent runs.
            checkType(l, 2, out eventName);
            self.HandleEvent(eventName);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CheckTimeEnough(IntPtr l)
    {
        try
        {
            // The check runs entirely on the C# side. Its boolean is pushed second, after the
            // success flag, which is why this method returns 2 while the void forwarders return 1.
            bool result = ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).CheckTimeEnough();
            pushValue(l, true);
            pushValue(l, result);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Show(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).Show();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Hide(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).Hide();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Lua calls this under the same spelling, Destory, because reg registers each method under its
    /// C# name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Destory(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_CSJ_BannerNative)checkSelf(l)).Destory();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_nBanner(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            // The ad object takes pushValue's generic userdata path. A null banner reaches Lua as
            // nil.
            pushValue(l, self.nBanner);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_nBanner(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            // The slot-2 value must convert to the ad SDK's ExpressAd type. If checkType fails,
            // the catch runs before the assignment, so nBanner keeps its old value.
            ByteDance.Union.ExpressAd value;
            checkType(l, 2, out value);
            self.nBanner = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_adSlot(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            // As with nBanner, the SDK slot object is pushed as opaque userdata.
            pushValue(l, self.adSlot);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_adSlot(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            // The adSlot setter has the same shape: conversion to the SDK's AdSlot type comes
            // first, and a failure leaves the field untouched.
            ByteDance.Union.AdSlot value;
            checkType(l, 2, out value);
            self.adSlot = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_id(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.id);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_id(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            string value;
            // checkType reads the id string from slot 2. The assignment replaces the stored id and
            // does not trigger a reload on the C# side of this binding.
            checkType(l, 2, out value);
            self.id = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_x(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.x);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_x(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            int value;
            // x, y, width and height are plain int fields. Setting one here only stores the
            // number, and this binding recomputes no layout and moves no visible ad.
            checkType(l, 2, out value);
            self.x = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_y(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.y);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_y(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.y = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_width(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.width);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_width(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.width = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_height(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.height);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_height(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            self.height = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isCached(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            // isCached is pushed as a Lua boolean. In this binding only set_isCached writes it.
            pushValue(l, self.isCached);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_isCached(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            // Writing isCached or isShow from Lua changes only the stored flag. StartLoad, Show
            // and Hide are not called, so the flag and whatever those methods do are set
            // independently.
            self.isCached = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isShow(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.isShow);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_isShow(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            bool value;
            checkType(l, 2, out value);
            self.isShow = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_suc(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            System.Action<IxveViaSDK_CSJ_BannerNative> callBack;
            // checkDelegate converts slot 2 to an Action taking the wrapper and returns an op
            // code. The branches below treat 0 as plain assignment, 1 as adding to the suc
            // invocation list, and 2 as removing from it. Any other value leaves suc untouched but
            // still reports success.
            int op = LuaDelegation.checkDelegate(l, 2, out callBack);
            if (op == 0)
            {
                self.suc = callBack;
            }
            else if (op == 1)
            {
                // Worked case: with one handler already stored, op 1 leaves suc holding two, and
                // both run on each invoke, in the order they were added.
                self.suc += callBack;
            }
            else if (op == 2)
            {
                // Removing a delegate that is not in the list leaves suc as it was. Removing the
                // only remaining handler leaves suc null.
                self.suc -= callBack;
            }
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_err(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            System.Action<IxveViaSDK_CSJ_BannerNative> callBack;
            // err uses the same three-way op handling as suc, with the same delegate type taking
            // the wrapper object.
            int op = LuaDelegation.checkDelegate(l, 2, out callBack);
            if (op == 0)
            {
                self.err = callBack;
            }
            else if (op == 1)
            {
                self.err += callBack;
            }
            else if (op == 2)
            {
                self.err -= callBack;
            }
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_eventCallBack(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            System.Action<string> callBack;
            // Unlike suc and err, this delegate takes a string rather than the wrapper, so a Lua
            // handler added here receives one string argument.
            int op = LuaDelegation.checkDelegate(l, 2, out callBack);
            if (op == 0)
            {
                self.eventCallBack = callBack;
            }
            else if (op == 1)
            {
                self.eventCallBack += callBack;
            }
            else if (op == 2)
            {
                self.eventCallBack -= callBack;
            }
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_GUID(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.GUID);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_GUID(IntPtr l)
    {
        try
        {
            IxveViaSDK_CSJ_BannerNative self = (IxveViaSDK_CSJ_BannerNative)checkSelf(l);
            int value;
            // GUID is read from slot 2 as an int and stored as given. This binding does not check
            // it for uniqueness.
            checkType(l, 2, out value);
            self.GUID = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Builds the Lua-side type. getTypeTable opens the table, each addMember adds one entry, and
    /// createTypeMetatable finishes it, so new members must be added between those two calls. The
    /// single-argument addMember calls register each function under its own method name.
    /// </summary>
    public static void reg(IntPtr l)
    {
        getTypeTable(l, "IxveViaSDK_CSJ_BannerNative");
        addMember(l, StartLoad);
        addMember(l, Loaded);
        addMember(l, Error);
        addMember(l, HandleEvent);
        addMember(l, CheckTimeEnough);
        addMember(l, Show);
        addMember(l, Hide);
        addMember(l, Destory);
        // The trailing true registers each property as an instance member, read and written on an
        // object rather than on the type table.
        addMember(l, "nBanner", get_nBanner, set_nBanner, true);
        addMember(l, "adSlot", get_adSlot, set_adSlot, true);
        addMember(l, "id", get_id, set_id, true);
        addMember(l, "x", get_x, set_x, true);
        addMember(l, "y", get_y, set_y, true);
        addMember(l, "width", get_width, set_width, true);
        addMember(l, "height", get_height, set_height, true);
        addMember(l, "isCached", get_isCached, set_isCached, true);
        addMember(l, "isShow", get_isShow, set_isShow, true);
        // With a null getter, suc, err and eventCallBack are write-only from Lua. Scripts can
        // assign or edit the handler list but cannot read it back.
        addMember(l, "suc", null, set_suc, true);
        addMember(l, "err", null, set_err, true);
        addMember(l, "eventCallBack", null, set_eventCallBack, true);
        addMember(l, "GUID", get_GUID, set_GUID, true);
        // Passing constructor lets Lua create instances by calling the type. The typeof argument
        // ties the metatable to this C# type, so pushed instances find the members registered
        // above.
        createTypeMetatable(l, constructor, typeof(IxveViaSDK_CSJ_BannerNative));
    }
}
