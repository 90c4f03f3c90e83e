// Stand-in for SLua, the game's Lua runtime: the calls its generated bindings make, working on the stack of
// the current call of a LuaState.
using System;
using System.Linq;
using LuaInterface;
using MoonSharp.Interpreter;

namespace SLua
{
    public class LuaObject
    {
        /// <summary>
        /// Values go into the list of the binding call that is running, not onto a Lua stack as in
        /// SLua; the IntPtr only selects the LuaState.
        /// </summary>
        public static void pushValue(IntPtr l, object o)
        {
            LuaState state = LuaState.Get(l);
            state.stack.Add(state.ToLua(o));
        }

        // A destroyed or missing engine object reaches Lua as nil.
        public static void pushValue(IntPtr l, UnityEngine.Object o)
        {
            pushValue(l, o == null ? null : (object)o);
        }

        public static object checkSelf(IntPtr l)
        {
            return slot(l, 1, DataType.UserData).UserData.Object;
        }

        public static void checkType(IntPtr l, int p, out string v)
        {
            DynValue d = slot(l, p, DataType.String, true);
            v = d.String;
        }

        public static void checkType(IntPtr l, int p, out int v)
        {
            double d = slot(l, p, DataType.Number).Number;
            if (d != Math.Floor(d) || d < int.MinValue || d > int.MaxValue)
            {
                throw new ArgumentException("integer expected at " + p + ", got " + d);
            }
            v = (int)d;
        }

        public static void checkType(IntPtr l, int p, out bool v)
        {
            v = slot(l, p, DataType.Boolean).Boolean;
        }

        public static void checkType<T>(IntPtr l, int p, out T v)
        {
            DynValue d = slot(l, p, DataType.UserData, true);
            if (!d.IsNil() && !(d.UserData.Object is T))
            {
                throw new ArgumentException(typeof(T).Name + " expected at " + p + ", got " + d.UserData.Object);
            }
            v = d.IsNil() ? default(T) : (T)d.UserData.Object;
        }

        /// <summary>
        /// A position past the end of the call's arguments reads as nil, so a missing argument
        /// fails the type check unless nil is allowed.
        /// </summary>
        static DynValue slot(IntPtr l, int p, DataType type, bool nilAllowed = false)
        {
            DynValue d = LuaState.Get(l).stack.ElementAtOrDefault(p - 1) ?? DynValue.Nil;
            if (d.Type != type && !(nilAllowed && d.IsNil()))
            {
                throw new ArgumentException(type.ToString().ToLower() + " expected at " + p + ", got " + d.Type.ToString().ToLower());
            }
            return d;
        }

        public static int error(IntPtr l, Exception e)
        {
            pushValue(l, false);
            pushValue(l, e.Message);
            return 2;
        }

        /// <summary>
        /// Unlike SLua, no Lua table is made here: this only starts a LuaType, which addMember
        /// fills and createTypeMetatable publishes as a global.
        /// </summary>
        public static void getTypeTable(IntPtr l, string t)
        {
            LuaState state = LuaState.Get(l);
            state.building = new LuaType(state, t);
        }

        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            LuaState.Get(l).building.methods[func.Method.Name] = func;
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            LuaType type = LuaState.Get(l).building;
            (instance ? type.properties : type.statics)[name] = new[] { get, set };
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        // parent needs no table of its own: an object is read through the nearest bound type of its class chain.
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            LuaState state = LuaState.Get(l);
            state.building.Type = self;
            state.types[self] = state.building;
            state.building.CreateGlobal(con);
        }
    }

    public class LuaDelegation : LuaObject
    {
        // Answers 0 for a function or nil (replace), 1 for {"+=", f} (add) and 2 for {"-=", f} (remove).
        public static int checkDelegate<T>(IntPtr l, int p, out T ua) where T : class
        {
            LuaState state = LuaState.Get(l);
            DynValue d = state.stack.ElementAtOrDefault(p - 1) ?? DynValue.Nil;
            int op = 0;
            if (d.Type == DataType.Table)
            {
                string how = d.Table.Get(1).String;
                op = how == "+=" ? 1 : how == "-=" ? 2 : -1;
                if (op < 0)
                {
                    throw new ArgumentException("{\"+=\", f} or {\"-=\", f} expected at " + p);
                }
                d = d.Table.Get(2);
            }
            if (!d.IsNil() && d.Type != DataType.Function)
            {
                throw new ArgumentException("function expected at " + p + ", got " + d.Type.ToString().ToLower());
            }
            ua = d.IsNil() ? null : (T)(object)state.DelegateOf(d.Function, typeof(T));
            return op;
        }
    }
}
