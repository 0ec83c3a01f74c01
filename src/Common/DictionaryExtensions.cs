/*
 * Lookup helpers for IDictionary: fetching with a fallback value, or with a lazily computed one,
 * and a reverse search from value to key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
  
namespace Keysight.XFramework.Common
{   
    public static class DictionaryExtensions
    { 
        #region Methods
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
        
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> defaultValueProvider)
        {
            TValue value;
            // The provider runs only on a miss, so a costly default is not built when the key is
            // present.
            return dictionary.TryGetValue(key, out value) ? value : defaultValueProvider();
        }

        public static TKey FindKeyForValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value)
        {
            // Linear scan in enumeration order; the first match wins. With no match, the default
            // pair yields default(TKey), which cannot be told apart from a real default key.
            return dictionary.FirstOrDefault(i => Equals(i.Value, value)).Key;
        }
        #endregion
    }
}
