/*
 * Static helpers for arrays of any rank: rendering them as text, building arrays with arbitrary
 * lower bounds through reflection, filling them from flat lists and flattening them back,
 * comparing them, and copying them with per-element cloning. reshape, stratify and arraysEql walk
 * elements with increment, which advances an index vector with the last dimension varying fastest.
 * Because reshape and stratify share that order, they undo each other for matching shapes.
 * makeArray builds the target that reshape fills, and makeTestArray and test chain those two. Copy
 * and Assign apply one rule per element: ICloneable first, then ICopyable<T>, otherwise the
 * reference itself.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Misc.Text;
using Misc.Diagnostics;
using static Selmerix.Localization.Msg;
using System.Numerics;
using Misc.Exceptions;
using Misc.Copying;
using Misc.Arrays;

namespace Misc
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/system.array.aspx
    /// </summary>
    public static class Array
    {
        #region Creation and listing
        /// <summary>
        /// Each element is wrapped in single quotes and separated by ", ", so {1, "a"} gives ['1',
        /// 'a']. A null element prints as '' because string concatenation treats null as empty. The
        /// empty case returns early because the final element is appended after the loop, which
        /// needs at least one element.
        /// </summary>
        public static string toString(object[] arr)
        {
            if (arr.Length == 0) return "[]";

            string s = "[";

            for (int i = 0; i < arr.Length - 1; i++)
            {
                s += "'" + arr[i] + "', ";
            }

            s += "'" + arr[arr.Length - 1] + "']";

            return s;
        }

        /// <summary>
        /// A null sequence yields an empty array rather than null, so toString(IEnumerable) prints
        /// [] for it.
        /// </summary>
        public static object[] toArr(IEnumerable items)
        {
            List<object> lst = new List<object>();
            if (items != null)
            {
                foreach (object o in items)
                {
                    lst.Add(o);
                }
            }

            return lst.ToArray();
        }

        public static string toString(IEnumerable items)
        {
            return toString(toArr(items));
        }

        /// <summary>
        /// NOT invariant under culture
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static string toString(Type[] arr)
        {
            // Uses FullName rather than ToString, so each type prints with its namespace-qualified
            // name.
            if (arr.Length == 0) return "[]";

            string s = "[";

            for (int i = 0; i < arr.Length - 1; i++)
            {
                s += "'" + arr[i].FullName + "', ";
            }

            s += "'" + arr[arr.Length - 1].FullName + "']";

            return s;
        }

        /// <summary>
        /// increment coords, 
        /// </summary>
        /// <param name="coords"></param>
        /// <param name="firsts"></param>
        /// <param name="lasts"></param>
        /// <returns>number of dimensions that rolled over and were reset to their first values</returns>
        public static int increment(int[] coords, int[] firsts, int[] lasts)
        {
            // Works like an odometer from the last dimension down: bump it, stop if it is still
            // within lasts, otherwise reset it to firsts and carry into the next higher dimension.
            // coords is changed in place. Example with firsts {0,0}, lasts {1,2}, coords {0,2}:
            // coords[1] becomes 3 and rolls to 0 (nRolls 1), then coords[0] becomes 1 and the loop
            // stops, giving {1,0} and returning 1. A return equal to the rank means every
            // dimension wrapped, so the walk passed the last element and is back at firsts.
            int nRolls = 0;
            int iMax = coords.Length - 1;

            for (int i = iMax; i >= 0; i--)
            {
                coords[i]++;
                if (coords[i] <= lasts[i]) break;

                //else roll that dimension and go to next higher dimeansion
                coords[i] = firsts[i];
                nRolls++;
            }

            return nRolls;
        }

        /// <summary>
        /// No checking for <paramref name="elementType"/> being valid. 
        /// Simply add [] to <paramref name="elementType"/>, must specify same number of lower limits (<paramref name="lbounds"/>) as sizes (<paramref name="lengths"/>/>).
        /// </summary>
        /// <returns></returns>
        public static System.Array makeArray(Type elementType, int[] lbounds, int[] lengths)
        {
            ArgumentCheck.FailOnNullR(0, elementType);
            ArgumentCheck.FailOnNullR(1, lbounds);
            ArgumentCheck.FailOnNullR(2, lengths);

            // Each dimension needs both a lower bound and a length, because the constructor below
            // takes them as pairs.
            if (lbounds.Length != lengths.Length) throw new ArgumentException(Strings.tryFormat(
                "Length of lbounds (={0}) is not the same as length of lengths[] (={1}).", lbounds.Length, lengths.Length));

            for (int i = 0; i < lengths.Length; i++)
            {
                // Negative lengths are rejected here; a zero length is allowed and gives an empty
                // dimension.
                if (lengths[i] < 0) throw new ArgumentException(Strings.tryFormat(
                    "Length of dimension {0} is a negative value: {1}", i, lengths[i]));
            }

            int rank = lbounds.Length;

            Type type = elementType.MakeArrayType(rank);

            // An array type of a given rank exposes a constructor taking one (lower bound, length)
            // int pair per dimension, so 2*rank int parameters are requested.
            Type[] typeIndexAndLengthConstructorTypeArgument = new Type[2 * rank];
            for (int i = 0; i < typeIndexAndLengthConstructorTypeArgument.Length; i++)
            {
                typeIndexAndLengthConstructorTypeArgument[i] = typeof(int);
            }

            ConstructorInfo arrayConstructor = type.GetConstructor(typeIndexAndLengthConstructorTypeArgument);

            object[] constructorArguments = new object[2 * lbounds.Length];

            // Arguments are interleaved to match that constructor: lbounds {1,0} and lengths {2,3}
            // give {1,2,0,3}, an array indexed [1..2, 0..2].
            for (int i = 0; i < lbounds.Length; i++)
            {
                constructorArguments[2 * i] = lbounds[i];
                constructorArguments[2 * i + 1] = lengths[i];
            }

            object oNewArray = arrayConstructor.Invoke(constructorArguments);

            return (System.Array)oNewArray;
        }

        public static System.Array makeArray(Type elementType, int[] lengths)
        {
            // All lower bounds are zero, because a new int array is zero-filled.
            return makeArray(elementType, new int[lengths.Length], lengths);
        }

        /// <summary>
        /// returns array of type T, destroying dimensions in the process
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <param name="lbounds">null -  same as all 0s</param>
        /// <param name="lengths">cannot be null</param>
        /// <returns></returns>
        public static System.Array reshape<T>(IList src, int[] lbounds, int[] lengths)
        {
            // A null source gives a null result without creating an array.
            if (src == null) return null;

            // A null lbounds goes through the zero-bound overload; otherwise lbounds and lengths
            // must have equal counts, which makeArray checks.
            System.Array array = lbounds == null ? makeArray(typeof(T), lengths) : makeArray(typeof(T), lbounds, lengths);

            reshape(src, array);

            return array;
        }

        /// <summary>
        /// dimensions of <paramref name="arr"/> are not changed in the process
        /// </summary>
        /// <param name="src"></param>
        /// <param name="arr"></param>
        public static void reshape(IList src, System.Array arr)
        {
            ArgumentCheck.FailOnNullD(0, src);
            ArgumentCheck.FailOnNullD(1, arr);

            int numItems = src.Count;
            // The flat count must equal the product of all dimension lengths, so a 4-item list
            // fits a 2x2 array but not a 2x3 one.
            if (numItems!=arr.Length) throw new ArgumentException(
                string.Format ("Number of source elements ("+numItems+ ") is different from number of target elements (" + arr.Length+")"));

            int rank = arr.Rank;
            int[] currentCoords = new int[rank];
            int[] firstCoords = new int[rank];
            int[] lastCoords = new int[rank];

            // The walk starts at each dimension's lower bound, so arrays with non-zero bounds are
            // filled from their first index.
            for (int iDimension = 0; iDimension < rank; iDimension++)
            {
                currentCoords[iDimension] =
                    firstCoords[iDimension] = arr.GetLowerBound(iDimension);
                lastCoords[iDimension] = arr.GetUpperBound(iDimension);
            }

            bool resetsUntilLast = true;
            // Items go in row-major order: for a 2x2 array, src {1,2,3,4} lands at [0,0]=1,
            // [0,1]=2, [1,0]=3, [1,1]=4.
            for (int iItem = 0; iItem < numItems; iItem++)
            {
                arr.SetValue(src[iItem], currentCoords);
                // Only the result of the final increment matters: after the last item every
                // dimension should roll over, making increment return rank.
                resetsUntilLast = increment(currentCoords, firstCoords, lastCoords) == rank;
            }

            if (!resetsUntilLast)
            {
                //ensure we traversed through all elements by confirming  number 
                //of above-dimension resets when iterating with increment
                throw new PostConditionFailed();
            }


            // A full traversal leaves the coordinates back at the lower bounds, which this second
            // check confirms.
            for (int iDimension = 0; iDimension < rank; iDimension++)
            {
                if (currentCoords[iDimension] != firstCoords[iDimension])
                    throw new PostConditionFailed();
            }
        }

        /// <summary>
        /// reverse of reshape, goes from an n-dimensional array into a 1-dimensional list
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="src"></param>
        /// <returns></returns>
        public static List<T> stratify<T>(System.Array src)
        {
            // Reads elements in the same order reshape writes them, so flattening an array filled
            // by reshape gives back the source values in their original order.
            List<T> trg = new List<T>(src.Length);

            int rank = src.Rank;
            int[] currentCoords = new int[rank];
            int[] firstCoords = new int[rank];
            int[] lastCoords = new int[rank];

            for (int iDimension = 0; iDimension < rank; iDimension++)
            {
                currentCoords[iDimension] =
                    firstCoords[iDimension] = src.GetLowerBound(iDimension);
                lastCoords[iDimension] = src.GetUpperBound(iDimension);
            }

            // The walk runs src.Length times; the last increment wraps back to the lower bounds,
            // and its roll count is not checked here.
            for (int iItem = 0; iItem < src.Length; iItem++)
            {
                // Each element is cast to T, so an element of another type throws
                // InvalidCastException.
                trg.Add((T)src.GetValue(currentCoords));
                increment(currentCoords, firstCoords, lastCoords);
            }

            return trg;
        }

        #endregion

        #region Comparing
            /// <summary>
            /// Carries the outcome of arraysEql: a Result flag set and, depending on the case,
            /// either the per-dimension mismatch list or the coordinates where comparison stopped.
            /// </summary>
            public struct ArrayCompare
            {
                /// <summary>
                /// Marked as flags so the dimension checks in arraysEql can OR several results
                /// together, e.g. SizesDiffer | BoundsDiffer.
                /// </summary>
                [Flags]
                public enum Result
                {
                    _undefined = 0,
                    ValuesEqual = 1,
                    NullEqual = 2,
                    Equal = ValuesEqual | NullEqual,
                    LeftNull = 4,
                    RightNull = 8,
                    RanksDiffer = 16,
                    SizesDiffer = 32,
                    BoundsDiffer = 64,
                    ValuesDiffer = 128,
                    TypesDiffer = 256,
                    Differ = ValuesDiffer | TypesDiffer | BoundsDiffer | SizesDiffer | RanksDiffer | RightNull | LeftNull,
                    ValueOfWrongType = 512, //no warning
                    Undecidable = 512,
                }

                /// <summary>
                /// Null for null-input and rank results, the failDims list for size or bound
                /// mismatches, and the coordinate vector for element results.
                /// </summary>
                readonly int[] m_failRanksOrFirstCoords;
                ArrayCompare.Result m_result;

                public ArrayCompare(int[] failRanksOrFirstCoords, Result result)
                {
                    m_failRanksOrFirstCoords = failRanksOrFirstCoords;
                    m_result = result;
                }

                /// <summary>
                /// True when ValuesEqual or NullEqual is set; a ValueOfWrongType result reads as
                /// not equal.
                /// </summary>
                public bool Equal { get { return (m_result & Result.Equal) != 0; } }

                public override string ToString()
                {
                    // Compares against the combined Equal value, so a result holding only
                    // ValuesEqual or only NullEqual falls through to the formatted branches.
                    if (m_result == Result.Equal) return "(arrays are equal)";

                    if (m_failRanksOrFirstCoords != null)
                    {
                        string sCoords = ArrayIO.format("", m_failRanksOrFirstCoords);
                        return string.Format("Error {0} at {1}", m_result, sCoords);
                    }
                    else
                    {
                        return string.Format("Error {0}", m_result);
                    }
                }
            }

            public static ArrayCompare arraysEql<T>(System.Array arr0, System.Array arr1)
                where T:System.IComparable<T>
            {
                bool differ;
                // Checks run in this order: nulls, rank, per-dimension length and lower bound,
                // then element values, returning at the first element difference.
                if (arr0 == null && arr1 == null) return new ArrayCompare(null, ArrayCompare.Result.NullEqual);
                if (arr0 != null && arr1 == null) return new ArrayCompare(null, ArrayCompare.Result.RightNull);
                if (arr0 == null && arr1 != null) return new ArrayCompare(null, ArrayCompare.Result.LeftNull);

                ArrayCompare.Result result = ArrayCompare.Result._undefined;
                int dimRank0 = arr0.Rank;
                int dimRank1 = arr1.Rank;
                if (dimRank0 != dimRank1) return new ArrayCompare(null, ArrayCompare.Result.RanksDiffer);

                int rank = dimRank0;
                int[] coords = new int[rank];
                int[] firstCoords = new int[rank];
                int[] lastCoords = new int[rank];
                // failDims has one slot per dimension: the dimension index where the length or
                // lower bound differs, or -1 where both match. For 2x3 against 2x4 it is {-1, 1}.
                int[] failDims = new int[rank];
                int nRankCoordDiffs = 0;
                for (int i = 0; i < rank; i++)
                {
                    firstCoords[i] = coords[i] = arr0.GetLowerBound(i);
                    differ = false;
                    if (arr1.GetLength(i) != arr0.GetLength(i))
                    {
                        result |= ArrayCompare.Result.SizesDiffer;
                        differ = true;
                    }
                    if (arr1.GetLowerBound(i) != coords[i])
                    {
                        result |= ArrayCompare.Result.BoundsDiffer;
                        differ = true;
                    }

                    failDims[nRankCoordDiffs++] = differ ? i : -1;
                    lastCoords[i] = arr0.GetUpperBound(i);
                }

                // Any size or bound difference returns here, before any values are read.
                if (result != ArrayCompare.Result._undefined) return new ArrayCompare(failDims, result);

                result = ArrayCompare.Result.ValuesEqual;

                for (int i = 0; i < arr0.Length; i++)
                {
                    increment(coords, firstCoords, lastCoords);
                    object v0 = arr0.GetValue(coords);
                    object v1 = arr1.GetValue(coords);

                    // Null elements are compared by position: both null counts as a match, and
                    // exactly one null gives ValuesDiffer.
                    bool null0 = ReferenceEquals (v0, null);
                    bool null1 = ReferenceEquals(v1,null);

                    if (null0!=null1) return new ArrayCompare(coords, ArrayCompare.Result.ValuesDiffer);

                    if (null0)
                    {
                        continue;
                    }

                    {
                        Type typeX = v0.GetType();
                        // Run-time types must be identical, so a boxed int against a boxed long
                        // gives TypesDiffer even when the numbers agree.
                        if (typeX != v1.GetType()) return new ArrayCompare(coords, ArrayCompare.Result.TypesDiffer);
                        // Values that are not T are skipped. The first such value turns the result
                        // into ValueOfWrongType, which is returned at the end unless a later
                        // element differs.
                        if (!(v0 is T))
                        {
                            if (result == ArrayCompare.Result.ValuesEqual)
                            {
                                result = ArrayCompare.Result.ValueOfWrongType;
                            }
                            continue;
                        }
                    }

                    T o0 = (T)v0;
                    T o1 = (T)v1;
                    // CompareTo, not Equals, decides a match, so T's ordering defines which values
                    // count as equal.
                    if (o0.CompareTo(o1) != 0) return new ArrayCompare(coords, ArrayCompare.Result.ValuesDiffer);
                }

                return new ArrayCompare(coords, result);
            }

        /// <summary>
        /// fills elements as: 0, 1, ...
        /// </summary>
        /// <param name="dims"></param>
        /// <returns></returns>
        public static System.Array makeTestArray(params int[] dims)
        {
            // Example: dims {2,3} gives rows {0,1,2} and {3,4,5}, because reshape fills the last
            // dimension fastest.
            System.Array arr = makeArray(typeof(int), dims);
            List<int> lst = new List<int>(arr.Length);
            for (int i = 0; i < arr.Length; i++)
            {
                lst.Add(i);
            }

            reshape(lst, arr);


            return arr;
        }

            public static bool test(MsgList results)
            {
                // Returns true whenever neither reshape nor makeTestArray throws.
                List<int> lst = new List<int>() { 1, 2, 3, 4 };

                //will accomodate all dims as large as rank
                {
                    int[] lbounds = new int[2];
                    int[] lengths = new int[] { 2, 2 };
                    reshape<int>(lst, lbounds, lengths);
                }

                {
                    int[] lengths = new int[] { 2, 3 };
                    makeTestArray(lengths);
                }

                return true;
            }

        public static bool ArraysEqual<T>(T[] lhs, T[] rhs) where T : System.IEquatable<T>
        {
            // The same reference, including two nulls, is equal, and a single null is not.
            // Elements are compared pairwise with IEquatable<T>.Equals, stopping at the first
            // mismatch.
            if (ReferenceEquals(lhs, rhs)) return true;
            if (ReferenceEquals(lhs, null)) return false;
            if (ReferenceEquals(null, rhs)) return false;
            if (lhs.Length != rhs.Length) return false;
            for (int i = 0; i < lhs.Length; i++)
            {
                if (!lhs[i].Equals(rhs[i])) return false;
            }
            return true;
        }

        #endregion

        #region Copying

            /// <summary>
            /// Use for copying lists / vectors of values (i.e. n-1)  / names / RCP / SPCs to avoid copying of contained items
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="src"></param>
            /// <returns></returns>
            public static T[] Copy<T>(T[] src)
            {
                // Null input gives null. Each element is handled independently: ICloneable.Clone
                // first, ICopyable<T>.getCopy next, otherwise the same reference, so a mixed array
                // gets a mix of copies and shared items.
                if (src == null) return null;

                T[] retVal = new T[src.Length];
                for (int i = 0; i < src.Length; i++)
                {
                    T item = src[i];
                    if (item is ICloneable)
                    {
                        retVal[i] = (T)((ICloneable)item).Clone();
                    }
                    else if (item is ICopyable<T>)
                    {
                        retVal[i] = ((ICopyable<T>)item).getCopy();
                    }
                    else
                    {
                        retVal[i] = item;
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Note: rarely used
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="src"></param>
            /// <returns></returns>
            public static T[] ShallowCopy<T>(T[] src)
            {
                // Only references are copied, so reference-type elements are shared with src.
                if (src == null) return null;

                T[] retVal = new T[src.Length];
                for (int i = 0; i < src.Length; i++)
                {
                    retVal[i] = src[i];
                }
                return retVal;
            }

            //Assigning array of non-copyable items. e.g. strings creates a reference
            public static T[] AssignArray<T>(T[] trgArray, T[] srcArray)
            {
                // A null source returns null and leaves trgArray untouched. A target of the right
                // length is reused, otherwise a new array replaces it, so callers must use the
                // return value.
                if (srcArray == null) return null;
                if (trgArray == null || trgArray.Length != srcArray.Length)
                {
                    trgArray = new T[srcArray.Length];
                }

                // The element references are copied first. After that, the elements that support it
                // are cloned or copied only if element 0 is ICloneable or ICopyable<T>.
                System.Array.Copy(srcArray, trgArray, srcArray.Length);

                if (srcArray.Length > 0)
                {
                    // Within the chosen branch each element is still tested on its own; elements
                    // that fail the test keep the reference copied above.
                    if (srcArray[0] is ICloneable)
                    {
                        for (int i = 0; i < srcArray.Length; i++)
                        {
                            if (srcArray[i] is ICloneable) trgArray[i] = (T)((ICloneable)srcArray[i]).Clone();
                        }
                    }
                    else if (srcArray[0] is ICopyable<T>)
                    {
                        for (int i = 0; i < srcArray.Length; i++)
                        {
                            if (srcArray[i] is ICopyable<T>) trgArray[i] = ((ICopyable<T>)srcArray[i]).getCopy();
                        }
                    }
                }

                return trgArray;
            }

        [Flags]
        public enum ArrayDimensionCompare
        {
            /// <summary>
            /// ExactMatch is 0, so passing it allows no mismatch, while the two direction flags can
            /// be combined.
            /// </summary>
            ExactMatch = 0,
            SrcHasFewerElements = 1,
            SrcHasMoreElements = 2,
            /// <summary>Assigns the elements both arrays have, whatever their lengths.</summary>
            InBoundsOnly_ElseNoTest = SrcHasFewerElements | SrcHasMoreElements
        }

        /// <summary>
        /// Copies the elements of <paramref name="src"/> into <paramref name="trg"/> if the length mismatch is allowed.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="trg"></param>
        /// <param name="src"></param>
        /// <param name="allowedMismatch"></param>
        /// <param name="nAssigned"></param>
        /// <returns>how the length of <paramref name="src"/> compares to the length of <paramref name="trg"/></returns>
        public static ArrayDimensionCompare Assign<T>(T[] trg, T[] src, ArrayDimensionCompare allowedMismatch, out int nAssigned)
        {
            // Two nulls count as an exact match with nothing assigned; a single null is rejected
            // by the checks below.
            if (src == null && trg == null)
            {
                nAssigned = 0;
                return ArrayDimensionCompare.ExactMatch;
            }

            ArgumentCheck.FailOnNullR(0, src);
            ArgumentCheck.FailOnNullR(1, trg);

            // Each direction is allowed separately; InBoundsOnly_ElseNoTest sets both.
            bool allowSrcShorter = (allowedMismatch & ArrayDimensionCompare.SrcHasFewerElements) == ArrayDimensionCompare.SrcHasFewerElements;
            bool allowSrcLonger = (allowedMismatch & ArrayDimensionCompare.SrcHasMoreElements) == ArrayDimensionCompare.SrcHasMoreElements;

            int nToAssign;
            bool srcLengthOK;
            ArrayDimensionCompare retVal;

            // The copy count is the shorter length. Example: src length 3, trg length 5, allowed
            // SrcHasFewerElements gives nToAssign 3 and returns SrcHasFewerElements.
            if (src.Length < trg.Length)
            {
                srcLengthOK = allowSrcShorter;
                nToAssign = src.Length;
                retVal = ArrayDimensionCompare.SrcHasFewerElements;
            }
            else if (src.Length > trg.Length)
            {
                srcLengthOK = allowSrcLonger;
                nToAssign = trg.Length;
                retVal = ArrayDimensionCompare.SrcHasMoreElements;
            }
            else
            {
                srcLengthOK = true;
                nToAssign = src.Length; //= trg.Length 
                retVal = ArrayDimensionCompare.ExactMatch;
            }

            // When the mismatch is not allowed, nothing is written and nAssigned is 0, yet the
            // return value still reports the actual length relation, so callers must check
            // nAssigned to know whether a copy happened.
            if (srcLengthOK)
            {
                // Uses the same per-element rule as Copy; trg elements beyond nToAssign keep their
                // previous values.
                for (int i = 0; i < nToAssign; i++)
                {
                    T item = src[i];
                    if (item is ICloneable)
                    {
                        trg[i] = (T)((ICloneable)item).Clone();
                    }
                    else if (item is ICopyable<T>)
                    {
                        trg[i] = ((ICopyable<T>)item).getCopy();
                    }
                    else
                    {
                        trg[i] = item;
                    }
                }

                nAssigned = nToAssign;
            }
            else
            {
                nAssigned = 0;
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// elements that are not longs are replaced by <paramref name="dflt"/>
        /// </summary>
        /// <param name="oVal"></param>
        /// <param name="dflt"></param>
        /// <returns></returns>
        public static long[] ToLongArray(object oVal, long dflt)
        {
            // Null input gives null. Any other object is cast to System.Array, so a non-array
            // throws InvalidCastException before the loop.
            if (oVal == null) return null;

            System.Array arr = (System.Array)oVal;

            List<long> retVal = new List<long>();
            for (int i = 0; i < arr.Length; i++)
            {
                // GetValue(int) works only on one-dimensional arrays.
                object o = arr.GetValue(i);
                long n;

                try
                {
                    // Unboxing needs a boxed long exactly: a boxed int throws InvalidCastException
                    // and null throws NullReferenceException, and both map to dflt. Example: {5L,
                    // 7, null} with dflt -1 gives {5, -1, -1}.
                    n = (long)o;
                }
                catch (System.InvalidCastException)
                {
                    n = dflt;
                }
                catch (System.NullReferenceException)
                {
                    n = dflt;
                }

                retVal.Add(n);
            }

            return retVal.ToArray();
        }

    }
}
