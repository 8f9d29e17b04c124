/*
 * Wraps a private Dictionary behind IKeyAddressable, and every member forwards directly, so
 * dictionary rules apply. Reading a missing key throws, setting adds or overwrites, and Add throws
 * on a duplicate key.
 */
using System;
using System.Collections.Generic;


namespace Misc.Collections
{
    public class KeyAddressable<TKey,TValue> : IKeyAddressable<TKey,TValue>
    {
        public TValue this[TKey key]
        {
            get { return m_dict[key]; }
            set { m_dict[key] = value; }
        }
        public void Add(TKey key, TValue val)
        {
            m_dict.Add(key, val);
        }
        public IEnumerable<TKey> Keys
        {
            get { return m_dict.Keys; }
        }
        public Boolean ContainsKey(TKey key)
        {
            return m_dict.ContainsKey(key);
        }
        public Int32 Count
        {
            get { return m_dict.Count; }
        }

        Dictionary<TKey, TValue> m_dict = new Dictionary<TKey, TValue>();
    }
}
