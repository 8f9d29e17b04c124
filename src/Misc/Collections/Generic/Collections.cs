using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using Misc.Exceptions;

namespace Misc.Collections.Generic {
    /// <summary>
    /// Extension methods for collections
    /// </summary>
    public static class CollectionsExtensions {
        /// <summary>
        /// Finds a single of base from the collection
        /// </summary>
        /// <typeparam name="T">Type of item to find</typeparam>
        /// <param name="col">Collection to search of candidate items</param>
        /// <returns>Default value if no item of type T is found or the specific item</returns>
        public static T FindSingleOfBase<T>(this System.Collections.ICollection col) {
            // Matches by "is", so items of derived types count too; a second match throws instead
            // of picking one.
            bool found = false;
            T retVal = default(T);
            foreach (object n in col) {
                if (n is T) {
                    if (found) {
                        throw new Misc.Exceptions.InvalidStateException("Multiple items of type {0} are present in the collection", typeof(T).Name);
                    }
                    found = true;
                    retVal = (T)n;
                }
            }
            // Returns default(T) when nothing matches, which is null for reference types.
            return retVal;
        }

        /// <summary>
        /// Indicates if the collection contains an item of the indicated type
        /// </summary>
        /// <typeparam name="T">Type of item to find</typeparam>
        /// <param name="col">Collection to search of candidate items</param>
        /// <returns>True if found, false otherwise</returns>
        public static bool ContainsSingleOfBase<T>(this System.Collections.ICollection col) where T : class {
            // Restricted to classes so that a missing item can be detected as null; still throws
            // when there are several matches.
            return null == FindSingleOfBase<T>(col)?false:true;
        }

        /// <summary>
        /// Same as other FindSingle, but is an extension method for AttributeCollection
        /// </summary>
        public static T FindSingleOfBase<T>(this System.ComponentModel.AttributeCollection col) where T : System.Attribute {
            bool found = false;
            T retVal = default(T);
            foreach (object n in col) {
                if (n is T) {
                    if (found) {
                        throw new Misc.Exceptions.InvalidStateException("Multiple items of type {0} are present in the collection", typeof(T).Name);
                    }
                    found = true;
                    retVal = (T)n;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Converts to a generics list
        /// </summary>
        public static System.Collections.Generic.List<T> ToList<T>(this System.ComponentModel.AttributeCollection col) where T:System.Attribute {
            // Every attribute is cast to T, so any attribute of another type throws
            // InvalidCastException.
            List<T> list = new List<T>(col.Count);
            for (int i = 0; i < col.Count; i++) {
                list.Add((T)col[i]);
            }
            return list;
        }
        
        /// <summary>
        /// Converts to a generics list
        /// </summary>
        public static System.Collections.Generic.List<T> ToGenericList<T>(this ArrayList list) {
            List<T> retVal = new List<T>(list.Count);
            for (int i = 0; i < list.Count; i++) {
                object o = list[i];
                // Null items are allowed and added as default; any other item must be a T,
                // otherwise the index and actual type are reported.
                if (null != o && (!(o is T))) {
                    throw new Misc.Exceptions.PArgumentException(Selmerix.Localization.Msg.L("@The passed list requires that all items are of type {0} but the item at position {1} is of type {2}.", typeof(T).Name, i, o.GetType().Name));
                }
                retVal.Add((T)o);
            }
            return retVal;
        }

    }

}

namespace Misc.Collections {
    /// <summary>
    /// Dictionary that can handle objects changing... Used so you don't get an exception when you change a dictionary key.
    /// Be careful when you change the keys because it may break once you change the key that some other code is expecting...
    /// </summary>
    //This code is written so that if you search by a key that appears to be the same as a key in the dictionary, you will always find the same indexed key that is used to access it (i.e. the first)
    public class ReferenceDictionary<TKey, TValue> where TValue : class {
        /// <summary>
        /// Keeps the exact key instance alongside its value so that keys equal by Equals can be
        /// told apart by reference.
        /// </summary>
        private class Pair {
            public readonly TKey ObjKey;
            public readonly TValue Value;
            public Pair(TKey objKey, TValue val) {
                this.ObjKey = objKey;
                this.Value = val;
            }
        }
        /// <summary>
        /// Buckets group keys that are equal by Equals and hash; within a bucket the first pair
        /// whose key is the same reference wins.
        /// </summary>
        private Dictionary<TKey, List<Pair>> m_dict = new Dictionary<TKey, List<Pair>>();
        public bool ContainsKey(TKey key) {
            {
                // A null key is reported as absent rather than passed to the inner dictionary,
                // which would throw.
                if (object.ReferenceEquals(key, null)) {
                    return false;
                }
                if (!m_dict.ContainsKey(key)) {
                    return false;
                }
                List<Pair> pairs = m_dict[key];
                foreach (Pair pair in pairs) {
                    if (object.ReferenceEquals(pair.ObjKey, key)) {
                        return true;
                    }
                }
                return false;
            }
        }
        public IEnumerable<TValue> Values {
            get {
                List<TValue> ret = new List<TValue>();
                foreach (KeyValuePair<TKey, List<Pair>> p in m_dict) {
                    foreach (Pair pair in p.Value) {
                        ret.Add(pair.Value);
                    }
                }
                return ret;
            }
        }

        public IEnumerable<TKey> Keys {
            get {
                List<TKey> ret = new List<TKey>();
                foreach (KeyValuePair<TKey, List<Pair>> p in m_dict) {
                    foreach (Pair pair in p.Value) {
                        ret.Add(pair.ObjKey);
                    }
                }
                return ret;
            }
        }

        public TValue this[TKey key] {
            get {
                // Throws KeyNotFoundException when no equal key exists, and ArgumentException when
                // equal keys exist but none is this instance.
                List<Pair> pairs = m_dict[key];
                foreach (Pair pair in pairs) {
                    if (object.ReferenceEquals(pair.ObjKey, key)) {
                        return pair.Value;
                    }
                }
                throw new ArgumentException(string.Format("The key {0} was not found in the dictionary", key == null?"(null)":key.ToString()));
            }
        }

        public void Add(TKey key, TValue val) {
            // A new bucket is made for the first equal key; adding the same instance again throws,
            // while an equal but different instance joins the bucket.
            if (!m_dict.ContainsKey(key)) {
                m_dict.Add(key, new List<Pair>());
            } else if (this.ContainsKey(key)) {
                throw new ArgumentException(string.Format("The key {0} already exists in the dictionary", key == null ? "(null)" : key.ToString()));
            }
            List<Pair> pairs = m_dict[key];
            pairs.Add(new Pair(key, val));
        }
    }

}
