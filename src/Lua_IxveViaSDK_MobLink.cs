/*
 * Exposes IxveViaSDK_MobLink to Lua, registered with UnityEngine.MonoBehaviour as its parent type.
 * SingtonInit, Init and GetMobID are instance calls that take their target from slot 1. onRestore,
 * key, path, cacheExt and instance are static fields, read or written without any self object.
 * GetMobID forwards a string and two string callbacks to the C# method unchanged.
 */
using System;
using LuaInterface;
using SLua;

/// <summary>
/// Lua binding for IxveViaSDK_MobLink. Its properties are static, and the type has no Lua
/// constructor, so scripts reach it through instance.
/// </summary>
public class Lua_IxveViaSDK_MobLink : LuaObject
{
    /// <summary>
    /// SingtonInit and Init read nothing beyond self and push only the success flag. Any outcome
    /// must be observed through the static fields or callbacks.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SingtonInit(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_MobLink)checkSelf(l)).SingtonInit();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Init(IntPtr l)
    {
        try
        {
            ((IxveViaSDK_MobLink)checkSelf(l)).Init();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetMobID(IntPtr l)
    {
        try
        {
            IxveViaSDK_MobLink self = (IxveViaSDK_MobLink)checkSelf(l);
            string uri;
            // Arguments are positional: uri in slot 2, the success delegate in slot 3 and the fail
            // delegate in slot 4. The op codes from both checkDelegate calls are discarded, so
            // each slot is passed as whatever delegate it converts to.
            checkType(l, 2, out uri);
            System.Action<string> success;
            LuaDelegation.checkDelegate(l, 3, out success);
            System.Action<string> fail;
            LuaDelegation.checkDelegate(l, 4, out fail);
            self.GetMobID(uri, success, fail);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_onRestore(IntPtr l)
    {
        try
        {
            // There is no checkSelf call, because onRestore is static. A handler set here is
            // shared by every instance, and the delegate is still read from slot 2.
            System.Action callBack;
            int op = LuaDelegation.checkDelegate(l, 2, out callBack);
            // The op mapping matches the instance bindings: 0 replaces, 1 adds and 2 removes. Any
            // other value changes nothing but still reports success.
            if (op == 0)
            {
                IxveViaSDK_MobLink.onRestore = callBack;
            }
            else if (op == 1)
            {
                IxveViaSDK_MobLink.onRestore += callBack;
            }
            else if (op == 2)
            {
                IxveViaSDK_MobLink.onRestore -= callBack;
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
    public static int get_key(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, IxveViaSDK_MobLink.key);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_key(IntPtr l)
    {
        try
        {
            string value;
            checkType(l, 2, out value);
            // key, path and cacheExt are plain static strings. A set replaces the value for every
            // later reader, in C# and Lua alike.
            IxveViaSDK_MobLink.key = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_path(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, IxveViaSDK_MobLink.path);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_path(IntPtr l)
    {
        try
        {
            string value;
            checkType(l, 2, out value);
            IxveViaSDK_MobLink.path = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_cacheExt(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, IxveViaSDK_MobLink.cacheExt);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_cacheExt(IntPtr l)
    {
        try
        {
            string value;
            checkType(l, 2, out value);
            IxveViaSDK_MobLink.cacheExt = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_instance(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            // The instance takes the Unity object push path. A destroyed or unassigned instance
            // reaches Lua as nil.
            pushValue(l, IxveViaSDK_MobLink.instance);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "IxveViaSDK_MobLink");
        addMember(l, SingtonInit);
        addMember(l, Init);
        addMember(l, GetMobID);
        // The false flag registers these members on the type table, so Lua reaches them through
        // the type rather than through an object. onRestore is write-only and instance is
        // read-only, because of their null getter and setter.
        addMember(l, "onRestore", null, set_onRestore, false);
        addMember(l, "key", get_key, set_key, false);
        addMember(l, "path", get_path, set_path, false);
        addMember(l, "cacheExt", get_cacheExt, set_cacheExt, false);
        addMember(l, "instance", get_instance, null, false);
        // Passing MonoBehaviour as the parent lets member lookups that miss here fall through to
        // that type's bound members.
        createTypeMetatable(l, null, typeof(IxveViaSDK_MobLink), typeof(UnityEngine.MonoBehaviour));
    }
}
