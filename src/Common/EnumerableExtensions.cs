/*
 * Small LINQ-style helpers for running actions over sequences, and for filtering or testing them.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace Keysight.XFramework.Common
{
    public static class EnumerableExtensions
    {
        #region Methods
        // this enumearte through the enumeration from the front
        // so that the action can modify the collection
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            // Takes a snapshot first, so the action may add to or remove from the source
            // collection without breaking the loop.
            var clone = collection.ToList();
            foreach (var item in clone)
            {
                action(item);
            }
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T, int> action)
        {
            var index = 0;
            // There is no snapshot here: changing a List<T> source inside the action makes its
            // enumerator throw.
            foreach (var item in collection)
            {
                action(item, index++);
            }
        }

        // enumerate but only perform action on first item
        public static void ForFirst<T>(this IEnumerable<T> collection, Action<T> action)
        {
            // On an empty sequence the action never runs.
            foreach (var item in collection)
            {
                action(item);
                break;
            }
        }

        public static bool IsDefault<T>(this T value) where T : struct
        {
            // Default means 0 for int, false for bool, and all-default fields for a struct.
            var isDefault = value.Equals(default(T));
            return isDefault;
        }

        public static IEnumerable<T> WhereNonNull<T>(this IEnumerable<T> collection)
        {
            return collection.Where(item => item != null);
        }

        public static bool ContainsAny<T>(this IEnumerable<T> collection, IEnumerable<T> second)
        {
            // Scans second once for each item of collection; returns false when either sequence is
            // empty.
            return collection.Any(i => second.Contains(i));
        }
        #endregion
    }
}
