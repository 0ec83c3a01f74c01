/*
 * Fixed-capacity stack over a circular array; pushing onto a full stack discards the oldest item
 * instead of failing. m_bottom marks the oldest slot and m_nextTop the slot the next Push writes.
 * One slot is always left unused so that equal indexes mean empty. Enumeration yields items from
 * newest to oldest without removing them.
 */
using System.Collections;
using System.Collections.Generic;

namespace Keysight.XFramework.Infrastructure
{
    public class DropOutStack<T> : IEnumerable<T>
    {
        #region Fields
        private const int DefaultCapacity = 10;
        private int m_bottom;
        private int m_nextTop;
        private T[] m_items;
        #endregion

        #region Constructors
        public DropOutStack() : this(DefaultCapacity)
        {
        }

        public DropOutStack(int capacity)
        {
            // The spare slot tells full from empty. With capacity 0 the array has one slot, IsFull
            // is always true and every Push is dropped at once, so the stack stays empty.
            m_items = new T[capacity + 1];
        }
        #endregion

        #region Methods
        public void Clear()
        {
            for (var i = 0; i < m_items.Length; i++)
            {
                m_items[i] = default(T);
            }
            m_bottom = m_nextTop = 0;
        }

        public void Push(T t)
        {
            if (IsFull)
            {                
                // Clearing the slot releases the reference for garbage collection.
                m_items[m_bottom] = default(T); // drop off the bottom element
                // For example, a capacity-2 stack (array of 3) holds a and b. Pushing c clears
                // slot 0, bottom becomes 1, c goes to slot 2, and nextTop wraps to 0.
                Increment(ref m_bottom, 1);
            }
            
            m_items[m_nextTop] = t;
            Increment(ref m_nextTop, 1);
        }

        public T Pop()
        {
            if (IsEmpty)
            {
                throw new System.InvalidOperationException("Stack is empty.");
            }

            Increment(ref m_nextTop, -1);
            T item = m_items[m_nextTop];
            // The slot is cleared so the popped reference is not kept alive.
            m_items[m_nextTop] = default(T);
            return item;
        }
        #endregion

        #region Properties
        private bool IsFull
        {
            get { return m_bottom == (m_nextTop + 1) % m_items.Length; }
        }

        private bool IsEmpty
        {
            get { return m_bottom == m_nextTop; }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Wraps an index around the array; correct for steps no larger in magnitude than the array
        /// length, such as the +1 and -1 used here.
        /// </summary>
        private void Increment(ref int val, int inc)
        {
            val += inc;
            if (val < 0)
            {
                val += m_items.Length;
            }
            val %= m_items.Length;
        }
        #endregion

        #region IEnumerable Explicit Implementation
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            // Continuing the Push example, idx steps 0→2→1, yielding c then b, and stops at
            // bottom.
            int idx = m_nextTop;
            if (!IsEmpty)
            {
                do
                {
                    Increment(ref idx, -1);
                    yield return m_items[idx];
                } while (idx != m_bottom);
            }
        }




        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<T>) this).GetEnumerator();
        }
        #endregion
    }
}
