/*
 * Resizes a List<T> in place, either trimming from the end or padding with a fill value.
 */
using System.Collections.Generic;
using System.Linq;

namespace Keysight.XFramework.Common
{
    public static class ListExtensions
    {
        #region Methods
        public static void Resize<T>(this List<T> list, int size, T element = default(T))
        {
            var count = list.Count;
            if (size < count)
            {
                // A negative size makes RemoveRange throw ArgumentOutOfRangeException.
                list.RemoveRange(size, count - size);
                return;
            }

            if (size > count)
            {
                if (size > list.Capacity)
                {
                    list.Capacity = size;
                }
                // For example, count 3, size 5 and element 0 append two zeros. For reference
                // types, every new slot holds the same element.
                list.AddRange(Enumerable.Repeat(element, size - count));
            }
        }
        #endregion
    }
}
