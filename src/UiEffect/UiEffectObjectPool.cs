using System;
using System.Collections.Generic;

namespace UiEffect
{
    /// <summary>
    /// Objects handed out and taken back for reuse: Get gives a released one (or a new one), Release keeps it for
    /// the next Get. onGet and onRelease, when given, run on each object as it goes out and comes back.
    /// </summary>
    public class UiEffectObjectPool<T> where T : new()
    {
        private readonly Stack<T> m_stack = new Stack<T>();
        private readonly Action<T> m_actionOnGet;
        private readonly Action<T> m_actionOnRelease;

        public UiEffectObjectPool(Action<T> actionOnGet, Action<T> actionOnRelease)
        {
            m_actionOnGet = actionOnGet;
            m_actionOnRelease = actionOnRelease;
        }

        public T Get()
        {
            T element = m_stack.Count == 0 ? new T() : m_stack.Pop();
            if (m_actionOnGet != null)
            {
                m_actionOnGet(element);
            }
            return element;
        }

        /// <summary>
        /// Releasing the same object twice would hand it out twice, so that is refused.
        /// </summary>
        public void Release(T element)
        {
            if (m_stack.Count > 0 && ReferenceEquals(m_stack.Peek(), element))
            {
                throw new InvalidOperationException("Trying to release an object that has already been released to the pool.");
            }
            if (m_actionOnRelease != null)
            {
                m_actionOnRelease(element);
            }
            m_stack.Push(element);
        }
    }
}
