// Stand-in for SLua, the game's Lua runtime: a small working replacement that runs SLua-style bindings
// (the Lua_* classes) on a real Lua VM, MoonSharp. Each binding runs on a stack of its own call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoonSharp.Interpreter;
using MoonSharp.Interpreter.Interop;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr l);
}

namespace SLua
{
    using LuaInterface;

    [AttributeUsage(AttributeTargets.Class)]
    public class CustomLuaClassAttribute : Attribute
    {
    }

    public class DoNotToLuaAttribute : Attribute
    {
    }

    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public class LuaState
    {
        static List<LuaState> states = new List<LuaState>();
        internal Script script = new Script(CoreModules.Preset_Default);
        internal IntPtr handle;
        internal List<DynValue> stack = new List<DynValue>();
        internal LuaType building;
        internal Dictionary<Type, LuaType> types = new Dictionary<Type, LuaType>();
        Dictionary<Tuple<Closure, Type>, Delegate> delegates = new Dictionary<Tuple<Closure, Type>, Delegate>();

        // The engine stand-in's UnityEngine types would make MoonSharp take this process for Unity and look for
        // Unity's asset loader: its platform detection is marked done before any Script is made.
        static LuaState()
        {
            typeof(MoonSharp.Interpreter.Platforms.PlatformAutoDetector).GetField("m_AutoDetectionsDone", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        }

        // Binds every LuaObject subclass that has a static reg, as SLua's server does with its bind lists.
        public LuaState()
        {
            states.Add(this);
            // The handle is one plus this state's index in states, not a native Lua pointer as in
            // SLua. Entries are never removed from states, so Get keeps finding this state.
            handle = new IntPtr(states.Count);
            script.Options.DebugPrint = s => UnityEngine.Debug.Log(s);
            string stubs = typeof(LuaObject).Assembly.GetName().Name;
            IEnumerable<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => a.GetReferencedAssemblies().Select(Assembly.Load).Append(a)).Distinct()
                .Where(a => a.GetReferencedAssemblies().Any(n => n.Name == stubs));
            foreach (Type t in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsSubclassOf(typeof(LuaObject))))
            {
                MethodInfo reg = t.GetMethod("reg", new[] { typeof(IntPtr) });
                if (reg != null)
                {
                    reg.Invoke(null, new object[] { handle });
                }
            }
        }

        public object doString(string chunk)
        {
            return script.DoString(chunk).ToObject();
        }

        public object this[string name]
        {
            get { return script.Globals.Get(name).ToObject(); }
            set { script.Globals.Set(name, ToLua(value)); }
        }

        internal static LuaState Get(IntPtr l)
        {
            return states[(int)l - 1];
        }

        internal DynValue ToLua(object o)
        {
            if (o == null)
            {
                return DynValue.Nil;
            }
            if (o is bool || o is string || o.GetType().IsPrimitive)
            {
                return DynValue.FromObject(script, o);
            }
            return UserData.Create(o, TypeOf(o.GetType()));
        }

        LuaType TypeOf(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (types.ContainsKey(t))
                {
                    return types[t];
                }
            }
            return types[type] = new LuaType(this, type.Name) { Type = type };
        }

        // Runs a binding with args from slot 1 on: its first result is the success flag, dropped when true,
        // raised as a Lua error with the message when false.
        internal DynValue Call(LuaCSFunction fn, IEnumerable<DynValue> args)
        {
            // A binding may run Lua that calls another binding, so the caller's argument list is
            // saved here and restored afterwards, even when an error is thrown.
            List<DynValue> outer = stack;
            stack = args.ToList();
            try
            {
                int n = fn(handle);
                DynValue[] results = stack.Skip(stack.Count - n).ToArray();
                if (!results[0].CastToBool())
                {
                    throw new ScriptRuntimeException(results[1].ToPrintString());
                }
                return results.Length == 2 ? results[1] : DynValue.NewTuple(results.Skip(1).ToArray());
            }
            finally
            {
                stack = outer;
            }
        }

        // One Lua function gives one delegate of a type, so -= finds what += added.
        internal Delegate DelegateOf(Closure f, Type type)
        {
            Tuple<Closure, Type> key = Tuple.Create(f, type);
            if (!delegates.ContainsKey(key))
            {
                ParameterInfo[] ps = type.GetMethod("Invoke").GetParameters();
                MethodInfo call = ps.Length == 0 ? typeof(LuaFunction).GetMethod("Call0") : typeof(LuaFunction).GetMethod("Call1").MakeGenericMethod(ps[0].ParameterType);
                delegates[key] = Delegate.CreateDelegate(type, new LuaFunction { state = this, f = f }, call);
            }
            return delegates[key];
        }

        class LuaFunction
        {
            internal LuaState state;
            internal Closure f;

            public void Call0()
            {
                f.Call();
            }

            public void Call1<A>(A a)
            {
                f.Call(state.ToLua(a));
            }
        }
    }

    // A bound type: methods and instance properties are read on its objects, static properties on its global table.
    class LuaType : IUserDataDescriptor
    {
        LuaState state;
        internal Dictionary<string, LuaCSFunction> methods = new Dictionary<string, LuaCSFunction>();
        internal Dictionary<string, LuaCSFunction[]> properties = new Dictionary<string, LuaCSFunction[]>();
        internal Dictionary<string, LuaCSFunction[]> statics = new Dictionary<string, LuaCSFunction[]>();

        public string Name { get; private set; }
        public Type Type { get; set; }

        internal LuaType(LuaState state, string name)
        {
            this.state = state;
            Name = name;
        }

        public DynValue Index(Script script, object obj, DynValue index, bool isDirectIndexing)
        {
            LuaCSFunction method;
            LuaCSFunction[] property;
            if (methods.TryGetValue(index.String ?? "", out method))
            {
                return DynValue.NewCallback((c, args) => state.Call(method, args.GetArray()), index.String);
            }
            if (properties.TryGetValue(index.String ?? "", out property) && property[0] != null)
            {
                return state.Call(property[0], new[] { UserData.Create(obj, this) });
            }
            return null;
        }

        public bool SetIndex(Script script, object obj, DynValue index, DynValue value, bool isDirectIndexing)
        {
            LuaCSFunction[] property;
            if (!properties.TryGetValue(index.String ?? "", out property) || property[1] == null)
            {
                return false;
            }
            state.Call(property[1], new[] { UserData.Create(obj, this), value });
            return true;
        }

        public string AsString(object obj)
        {
            return obj.ToString();
        }

        public DynValue MetaIndex(Script script, object obj, string metaname)
        {
            return null;
        }

        public bool IsTypeCompatible(Type type, object obj)
        {
            return type.IsInstanceOfType(obj);
        }

        // The global table of the type: calling it runs the constructor; static properties read and write on it.
        internal Table CreateGlobal(LuaCSFunction constructor)
        {
            Table table = new Table(state.script);
            Table meta = new Table(state.script);
            meta["__call"] = DynValue.NewCallback((c, args) =>
            {
                if (constructor == null)
                {
                    throw new ScriptRuntimeException(Name + " has no constructor");
                }
                return state.Call(constructor, args.GetArray());
            });
            meta["__index"] = DynValue.NewCallback((c, args) => Static(args[1].String, 0, args[0]));
            meta["__newindex"] = DynValue.NewCallback((c, args) => Static(args[1].String, 1, args[0], args[2]));
            table.MetaTable = meta;
            state.script.Globals[Name] = table;
            return table;
        }

        DynValue Static(string name, int accessor, params DynValue[] args)
        {
            LuaCSFunction[] property;
            if (name == null || !statics.TryGetValue(name, out property) || property[accessor] == null)
            {
                throw new ScriptRuntimeException(Name + "." + name + " cannot be " + (accessor == 0 ? "read" : "written"));
            }
            return state.Call(property[accessor], args);
        }
    }
}
