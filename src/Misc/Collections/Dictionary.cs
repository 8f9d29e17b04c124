/*
 * Static helpers for generic dictionaries that copy entries with per-value copies, list keys,
 * compare key sets and reorder entries by key. The Dictionary<KeyType> class fixes the key type at
 * class level and takes value types per method, while DictionaryHelper fixes both. No method keeps
 * state; each works only on the dictionaries passed in.
 */
using System;
using System.Collections.Generic;

using Misc.Text;
using Misc.Copying;
using System.Collections;

namespace Misc.Collections
{
    public static class Dictionary<KeyType>
    {
        /// <summary>
        /// Returns a copy of the passed dictionary.  Both the passed dictionary and the 
        /// returned copy will have references to identical keys, but the key/value associations
        /// will have been copied, one by one, into the returned object.
        /// </summary>
        public static Dictionary<KeyType, T> getCopy<T>(Dictionary<KeyType, T> src) where T : ICopyable<T>
        {
            // The copy is built with the default key comparer, not the comparer of src, and each
            // value is copied through ICopyable<T>.getCopy.
            Dictionary<KeyType, T> d = new Dictionary<KeyType, T>();
            foreach (KeyValuePair<KeyType, T> kvp in src)
            {
                d.Add(kvp.Key, kvp.Value.getCopy());
            }
            return d;
        }

        public static List<KeyType> Keys<T>(Dictionary<KeyType, T> dict)
        {
            List<KeyType> keys = new List<KeyType>();
            foreach (KeyType k in dict.Keys)
                keys.Add(k);
            return keys;
        }

        public static KeyType[] KeysArr<T>(Dictionary<KeyType, T> dict)
        {
            return Keys<T>(dict).ToArray();
        }

        public static string KeysStr<T>(Dictionary<KeyType, T> dict)
        {
            return Array.toString((IEnumerable)dict);
        }

        public static bool containSameKeys<T1, T2>(Dictionary<KeyType, T1> dict1, Dictionary<KeyType, T2> dict2)
        {
            // Equal counts plus every key of dict1 being found in dict2 proves the key sets are
            // identical, because keys in a dictionary are unique. For example, {a,b} against {a,c}
            // passes the count check and fails on b. Lookups use dict2's comparer.
            if (dict1.Count != dict2.Count)
                return false;
            foreach (KeyValuePair<KeyType, T1> kvp in dict1)
            {
                if (!dict2.ContainsKey(kvp.Key))
                    return false;
            }
            return true;
        }

        public static bool containSameKeys<T>(Dictionary<KeyType, T> dict1, Dictionary<KeyType, T> dict2)
        {
            return containSameKeys<T, T>(dict1, dict2);
        }

    } // public static class Dictionary<KeyType>

    public static class DictionaryHelper<TKey, TValue>
    {
        public static void Copy(IDictionary<TKey, TValue> dictFrom, IDictionary<TKey, TValue> dictTo)
        {
            // dictTo is emptied before dictFrom is read, so the two arguments must be different
            // objects. A value is copied through ICopyable first, then through ICloneable; any
            // other value, including null, is stored as it is.
            dictTo.Clear();
            foreach (KeyValuePair<TKey, TValue> kvp in dictFrom)
            {
                TValue itemCopy = kvp.Value;
                if (itemCopy is ICopyable)
                    itemCopy = (TValue)((ICopyable)itemCopy).getCopy_();
                else
                {
                    if (itemCopy is ICloneable)
                        itemCopy = (TValue)((ICloneable)itemCopy).Clone();
                }
                dictTo.Add(kvp.Key, itemCopy);
            }
        }

        // Sorts a Dictionary through the keys.
        public static void SortDictionary(IDictionary<TKey, TValue> dict)
        {
            // Keys are sorted with the default comparer, which throws for key types without an
            // ordering. Values are gathered before Clear because clearing drops them, then pairs
            // are re-added in key order. This only changes the enumeration order for
            // implementations that enumerate in insertion order.
            List<TKey> keyList = new List<TKey>(dict.Keys);
            keyList.Sort();
      
            int nrItems = keyList.Count;
            List<TValue> itemList = new List<TValue>(nrItems);
            for (int i = 0 ; i < nrItems ; i++)
                itemList.Add(dict[keyList[i]]);

            dict.Clear();

            for (int i = 0 ; i < nrItems ; i++)
                dict.Add(keyList[i], itemList[i]);
        }
    } // public static class DictionaryHelper<TKey, TValue>
} // namespace Misc.Collections
