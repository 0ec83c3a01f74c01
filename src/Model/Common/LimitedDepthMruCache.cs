/*
 * Keeps at most a fixed number of distinct items, ordered from most to least recently added. Add
 * moves an existing item to the front or inserts a new one there, then evicts from the back.
 * Evictions, Remove and Clear report each removed item to the optional callback. GetAndDecache,
 * and the move during a re-add, take items out without calling it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Keysight.XFramework.Model.Common
{
    public class LimitedDepthMruCache<T> : IEnumerable<T>
    {
        #region Fields
        private readonly List<T> _items;
        private readonly int _depth;
        private readonly Action<T> _itemRemovedCallback;
        #endregion

        #region Constructors
        public LimitedDepthMruCache(int depth)
        {
            _depth = depth;
            _items = new List<T>();
        }

        public LimitedDepthMruCache(int depth, Action<T> itemRemovedCallback)
            : this(depth)
        {
            _itemRemovedCallback = itemRemovedCallback;
        }
        #endregion

        #region Methods
        public void Add(T item)
        {
            var index = _items.IndexOf(item);
            if (index != -1)
            {
                // Re-adding moves the item without firing the callback and keeps the list free of
                // duplicates.
                _items.RemoveAt(index);
            }

            _items.Insert(0, item);
            // A depth of 0 or less evicts every item as soon as it is added, firing the callback
            // for it.
            while (_items.Count > _depth)
            {
                Remove(_items.Last());
            }
        }

        public T GetAndDecache(Func<T, bool> predicate)
        {
            // The search starts from the most recently added end.
            var item = _items.FirstOrDefault(predicate);
            // For value types a miss returns the default value, so the predicate is asked again to
            // keep a default-valued item that did not match in the cache.
            if (item != null && predicate(item))
            {
                _items.Remove(item);
            }

            return item;
        }

        public void Remove(T item)
        {
            if (Contains(item))
            {
                _items.Remove(item);
                if (_itemRemovedCallback != null)
                {
                    // Runs after the item has left the list, so the callback sees the cache
                    // without it.
                    _itemRemovedCallback(item);
                }
            }
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public void Clear()
        {
            while (_items.Count > 0)
            {
                // Items are removed most recent first, each one firing the callback.
                Remove(_items[0]);
            }
        }

        /// <summary>
        /// Enumerates most recent first; changing the cache during enumeration makes the list
        /// enumerator throw.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
        #endregion
    }
}
