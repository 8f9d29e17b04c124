/*
 * Formats object arrays, type arrays and enumerables as bracketed lists of quoted items for
 * display. Enumerables are first copied into an object array so that one formatter serves both
 * cases.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace WelsaRia {
    public static class Array {
        public static string toString(Object[] arr) {
            if(arr.Length == 0)
                return "[]";

            string s = "[";
            // The loop stops before the last element so that it gets the closing bracket instead
            // of a separator, e.g. {1, 2} gives ['1', '2'].
            for(int i = 0; i < arr.Length - 1; i++)
                s += "'" + arr[i] + "', ";
            s += "'" + arr[arr.Length - 1] + "']";

            return s;
        }

        public static Object[] toArr(System.Collections.IEnumerable items) {
            List<Object> list = new List<object>();
            // A null enumerable becomes an empty array, so its string is [].
            if(items != null)
                foreach(var item in items)
                    list.Add(item);
            return list.ToArray();
        }

        public static string toString(System.Collections.IEnumerable items) {
            return toString(toArr(items));
        }

        public static string toString(System.Type[] arr) {
            if(arr.Length == 0)
                return "[]";
            string s = "[";
            for(int i = 0; i < arr.Length - 1; i++)
                s += "'" + arr[i].FullName + "', ";
            s += "'" + arr[arr.Length - 1].FullName + "']";
            return s;
        }
    }
}
