/*
 * Integer hashing helpers: a bit-mixing hash of a single int, and a hash of three ints that
 * combines per-position transformed inputs.
 */
using System;

namespace WelsaRia
{
    static public class Hash
    {
        public static int hash32shift(int key)
        {
            unchecked
            {
                const int iHalf2G = 0x7fffffff;
                const UInt32 iOneNeg = 0xffffffff;
                // For a negative key, 0xffffffff plus (key + 1) wraps modulo 2^32 to the same bits
                // as a plain cast, e.g. -1 gives 0xffffffff.
                UInt32 uKey = (key < 0) ? iOneNeg + ((UInt32)key + 1) : (UInt32)key;

                uKey = ~uKey + (uKey << 15);	// key = (key << 15) - key - 1;
                uKey = uKey ^ (uKey >> 12);
                uKey = uKey + (uKey << 2);
                uKey = uKey ^ (uKey >> 4);
                uKey *= 2057;	// key = (key + (key << 3)) + (key << 11);
                uKey = uKey ^ (uKey >> 16);

                // Both branches reinterpret the 32 bits as a signed int. For uKey 0x80000000,
                // ~uKey + 1 is 2147483648, and negating it gives int.MinValue.
                if ((uKey & ~iHalf2G) == 0)	// wraps around the half point for Int32
                    return (int)uKey;
                else
                    return (int)-((~uKey + 1));
            }
        }

        /// <summary>
        /// y and z are scaled and shifted before hashing, so equal values in different positions
        /// give different terms; (1,1,1) hashes 1, 20 and 16.
        /// </summary>
        public static int hash32x3(int x, int y, int z)
        {
            int xHash = hash32shift(x);
            int yHash = hash32shift(7 + y * 13);
            int zHash = hash32shift(13 + z * 3);
            return xHash + yHash + zHash;
        }
    }
}
