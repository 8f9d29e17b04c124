using System;
using System.Collections.Generic;
using System.Linq;

namespace Misc.Comparing
{
	public static class Comparing
	{
		/// <summary>
		/// Compares two objects who implement the IComparable<TValue> interface to see if they have equal values.
		/// </summary>
		/// <typeparam name="TValue">The type of comparable classes to compare.</typeparam>
		/// <param name="v1">The first value to compare.</param>
		/// <param name="v2">The second value to compare.</param>
		/// <returns>True if the values are equal; false otherwise.</returns>
		public static bool valsEqual<TValue>(TValue v1, TValue v2) where TValue : IComparable<TValue>
		{
			// Value types can never be null, so CompareTo is called directly with no null guard.
			if (typeof(TValue).IsValueType)
			{
				return v1.CompareTo(v2) == 0;
			}
			else
			{
				// A null v1 cannot have CompareTo called on it; two nulls count as equal, one null
				// as unequal. A null v2 with non-null v1 is left to v1's CompareTo.
				if (ReferenceEquals(v1, null))
				{
					if (ReferenceEquals(v2, null))
						return true;
					else
						return false;
				}
				else
					return (v1.CompareTo(v2) == 0);
			}
		}

		/// <summary>
		/// Compares two dictionaries to see if they have the same keys and values associated with each key.
		/// </summary>
		/// <typeparam name="TKey">The type of comparable class to compare as the key of the dictionaries.</typeparam>
		/// <typeparam name="TValue">The type of comparable class to compare as the values of the dictionaries.</typeparam>
		/// <param name="dict1">The first dictionary to compare.</param>
		/// <param name="dict2">The second dictionary to compare.</param>
		/// <returns>True if the dictionaries are equal; false otherwise.</returns>
		public static bool dictsEqual<TKey, TValue>(Dictionary<TKey, TValue> dict1, Dictionary<TKey, TValue> dict2) where TKey : IComparable<TKey> where TValue : IComparable<TValue>
		{
			// Null handling: both null is equal, exactly one null is unequal.
			if (dict1 != null && dict2 == null)
				return false;

			if (dict1 == null)
				return (null == dict2);

			// Equal counts plus every dict1 key found in dict2 already means the key sets match;
			// the second loop repeats the checks from dict2's side.
			if (dict1.Count != dict2.Count)
				return false;

			foreach (KeyValuePair<TKey, TValue> pair in dict1)
			{
				if (!dict2.ContainsKey(pair.Key))
					return false;

				// Values are compared through valsEqual, so null values on both sides match and
				// ordering equality (CompareTo == 0) decides, not Equals.
				if (!valsEqual(dict1[pair.Key], dict2[pair.Key]))
					return false;
			}

			foreach (KeyValuePair<TKey, TValue> pair in dict2)
			{
				if (!dict1.ContainsKey(pair.Key))
					return false;

				if (!valsEqual(dict1[pair.Key], dict2[pair.Key]))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Compares two arrays to see if they have the same element in each position.
		/// </summary>
		/// <typeparam name="itemT">The type of comparable class to compare as the elements of the array.</typeparam>
		/// <param name="arr0">The first array to compare.</param>
		/// <param name="arr1">The second array to compare.</param>
		/// <returns>True if the arrays are equal; false otherwise.</returns>
		public static bool arraysEqual<itemT>(System.Array arr0, System.Array arr1) where itemT : IComparable<itemT>
		{
			if (arr0 == null)
				return (null == arr1);
			else if (arr1 == null)
				return false;

			// The same instance is equal to itself, so element comparison is skipped.
			if (ReferenceEquals(arr0, arr1))
				return true;

			// Arrays must agree in rank and in the length of every dimension; a 2x3 and a 3x2
			// array both hold 6 items but are unequal.
			if (arr0.Rank != arr1.Rank)
				return false;

			//Compare that each dimension has the same length
			int rank = arr0.Rank;
			for (int i = 0; i < rank; ++i)
			{
				int arr0Len = arr0.GetLength(i);
				int arr1Len = arr1.GetLength(i);
				if (arr0Len != arr1Len)
					return false;
			}


			//Get 2 lists containing all the elements in the arrays
			List<itemT> arrList0 = new List<itemT>(arr0.Length);
			{
				// Enumerating an Array visits every element in row-major order whatever its rank,
				// flattening both arrays the same way so flat index i matches the same position in
				// each. A cast throws InvalidCastException if an element is not itemT.
				foreach (Object o in arr0)
					arrList0.Add((itemT)o);
			}
			// Sized from arr0 because the dimension checks above guarantee both arrays have the
			// same total length.
			List<itemT> arrList1 = new List<itemT>(arr0.Length);
			{
				foreach (Object o in arr1)
					arrList1.Add((itemT)o);
			}

			//Test that each item at the same index is the same
			for (int i = 0; i < arrList0.Count; ++i)
			{
				// Lists are the same length here, so indexing arrList1 by arrList0's count stays
				// in range. Empty arrays of equal shape fall through to true.
				if (!Comparing.valsEqual(arrList0[i], arrList1[i]))
					return false;
			}

			return true;

		}

		/// <summary>
		/// Compares two lists to see if they have the same element in each position.
		/// </summary>
		/// <typeparam name="itemT">The type of comparable class to compare as the elements of the list.</typeparam>
		/// <param name="list0">The first list to compare.</param>
		/// <param name="list1">The second list to compare.</param>
		/// <returns>True if the lists are equal; false otherwise.</returns>
		public static bool listsEqual<itemT>(List<itemT> list0, List<itemT> list1) where itemT : IComparable<itemT>
		{
			if (list0 == null)
				return (null == list1);
			else if (list1 == null)
				return false;

			// Copied to arrays so the single-rank array comparison supplies the element-by-element
			// check.
			return arraysEqual<itemT>(list0.ToArray(), list1.ToArray());
		}
	}
}
