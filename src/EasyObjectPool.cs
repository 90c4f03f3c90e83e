/*
 * Recycles objects of type T. Get hands out a queued object or makes a new one with createFunc,
 * and PushBack queues an object for reuse. The all list remembers every object ever created, so
 * Clear can pass each one to clearFunc before forgetting them.
 */
using System.Collections.Generic;

public class EasyObjectPool<T>
{
    public delegate T OPCreateDelegate();
    public delegate void OPClearDelegate(T o);
    public OPCreateDelegate createFunc;
    public OPClearDelegate clearFunc;
    Queue<T> pool = new Queue<T>();
    List<T> all = new List<T>();

    public EasyObjectPool(
        OPCreateDelegate createFunc,
        OPClearDelegate clearFunc)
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
                // This also runs on objects that are still handed out, not only on queued ones.
                clearFunc(all[i]);
            }
        }
        pool.Clear();
        all.Clear();
    }

    public T Get()
    {
        T o;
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

    public void PushBack(T o)
    {
        // Objects are queued as given, with no reset and no duplicate check, so pushing one twice
        // lets Get return it twice.
        pool.Enqueue(o);
    }
}
