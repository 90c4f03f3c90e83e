/*
 * Keeps one object pool per type in a static dictionary. Create registers a pool for T, Get and
 * Push route to it by typeof(T), and Remove clears and drops it. SinglePool does the work: it
 * hands out queued objects or creates new ones, and tracks every object it created.
 */
using System;
using System.Collections.Generic;

public class SuperObjectPool
{
    public delegate object OPCreateDelegate();
    public delegate void OPClearDelegate(object o);
    static Dictionary<Type, SinglePool> pools = new Dictionary<Type, SinglePool>();

    /// <summary>
    /// Replaces any pool already registered for T without clearing it.
    /// </summary>
    public static void Create<T>(OPCreateDelegate create, OPClearDelegate clear)
    {
        SinglePool pool = new SinglePool(create, clear);
        pools[typeof(T)] = pool;
    }

    public static void Remove<T>()
    {
        pools[typeof(T)].Clear();
        pools.Remove(typeof(T));
    }

    /// <summary>
    /// Get, Push and Remove throw KeyNotFoundException until Create has been called for that T.
    /// </summary>
    public static T Get<T>()
    {
        return (T)pools[typeof(T)].Get();
    }

    public static void Push<T>(T o)
    {
        // The pool is chosen by the type argument, not the object's runtime type, so a derived
        // object pushed as its base type goes to the base pool.
        pools[typeof(T)].PushBack(o);
    }
}

class SinglePool
{
    public SuperObjectPool.OPCreateDelegate createFunc;
    public SuperObjectPool.OPClearDelegate clearFunc;
    Queue<object> pool = new Queue<object>();
    List<object> all = new List<object>();

    public SinglePool(
        SuperObjectPool.OPCreateDelegate createFunc,
        SuperObjectPool.OPClearDelegate clearFunc)
    {
        this.createFunc = createFunc;
        this.clearFunc = clearFunc;
    }

    public void Clear()
    {
        if (clearFunc != null)
        {
            for (int i = 0; i < all.Count; ++i)
            {
                // This applies to every object created, including ones never pushed back.
                clearFunc(all[i]);
            }
        }
        pool.Clear();
        all.Clear();
    }

    public object Get()
    {
        object o;
        if (pool.Count == 0)
        {
            o = createFunc();
            all.Add(o);
        }
        else
        {
            o = pool.Dequeue();
        }
        return o;
    }

    public void PushBack(object o)
    {
        // No reset or duplicate check happens when an object is returned.
        pool.Enqueue(o);
    }
}
