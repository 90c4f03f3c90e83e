/*
 * Reuses objects of T for callers that pair each Get with a Release. Either hook may be null;
 * otherwise it runs on every item handed out or returned.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// A stack of released items; Get pops one or makes a new T.
    /// </summary>
    public class ObjectPool<T> where T : new()
    {
        private readonly Stack<T> stack = new Stack<T>();
        private readonly Action<T> onGet;
        private readonly Action<T> onRelease;

        public ObjectPool(Action<T> onGet, Action<T> onRelease)
        {
            this.onGet = onGet;
            this.onRelease = onRelease;
        }

        public T Get()
        {
            T element = stack.Count == 0 ? new T() : stack.Pop();
            if (onGet != null)
            {
                onGet(element);
            }
            return element;
        }

        public void Release(T element)
        {
            if (onRelease != null)
            {
                onRelease(element);
            }
            // An item is pushed even if it is already in the stack, so releasing it twice lets two
            // later Gets return the same object.
            stack.Push(element);
        }
    }
}
