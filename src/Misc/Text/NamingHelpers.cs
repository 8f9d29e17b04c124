using System;
using System.Collections.Generic;

namespace Misc.Text
{
	public static class NamingHelpers
	{
		/// <summary>
		/// Returs string index at which trailing number string starts inside the passed string
		/// </summary>
		/// <param name="s">string to analyze</param>
		private static int GetStartOfTrailingNumber(string s)
		{
			// return first index of continuous number string if present, starting backwards from 
			// osition s.Length - 1
			for(int i = s.Length - 1; i >= 0; --i)
			{
				// Scans back over digits; the first non-digit must be an underscore, e.g. "Ch_12"
				// gives 3 and "Ch12" gives -1.
				char c = s[i];
				bool bDigit = '0' <= c && c <= '9';
				if(!bDigit)
				{
					if(c == '_')
						return i + 1;
					return -1;
				}
			}
			// An all-digit string has no underscore, so it reports no trailing number.
			return -1;
		}

		/// <summary>
		/// removes any trailing continuous numbers preceded by an underscore in the passed string
		/// </summary>
		/// <param name="s">string to modify</param>
		/// <returns>modified string</returns>
		private static string RemoveTrailingNumber(string s)
		{
			// Subtracting one also strips the underscore, e.g. "Channel_4" gives "Channel".
			int index = GetStartOfTrailingNumber(s)-1;
			return index < 0 ? s : s.Substring(0, index);
		}

		/// <summary>
		/// calculates value of the trailing numeric string in the passed string
		/// </summary>
		/// <param name="s">string to parse</param>
		/// <returns>trailing numeric value (-1 if none found)</returns>
		private static decimal GetTrailingNumber(string s)
		{
			int index = s.Length;
			for(int i = s.Length - 1; i >= 0; --i)
			{
				char c = s[i];
				bool bDigit = '0' <= c && c <= '9';
				if(!bDigit)
				{
					if(c != '_')
						break;
					index = i + 1;
					break;
				}
			}
			decimal nVal;
			// "Channel_" makes index equal the length, so it yields -1 rather than parsing an
			// empty string.
			if(index < s.Length)
			{
				if(decimal.TryParse(s.Substring(index), out nVal))
					return nVal;
			}
			return -1;
		}

		/// <summary>
		/// gets the largest trailing number value prsent in the list of passed strings
		/// </summary>
		/// <param name="strings">collection to iterate</param>
		/// <returns>largest trailing number value found</returns>
		private static int GetHighestTrailingNumber(IEnumerable<string> strings)
		{
			int iHighest = -1;
			foreach(string s in strings)
			{
				// The decimal is cast to int, so a numeric suffix beyond the int range does not
				// keep its value.
				int iValue = (int)GetTrailingNumber(s);
				if(iValue > iHighest)
					iHighest = iValue;
			}
			return iHighest;
		}

		private static char LastChar(string s)
		{
			// Returns '\0' for an empty string so callers never index past the end.
			if(s.Length <= 0)
				return '\0';
			return s[s.Length - 1];

		}

		private static string RemoveLastChar(string s)
		{
			return s.Remove(s.Length - 1);
		}

		// use the passed string as base, remove any trailing numbers, then append an incremental number
		// to make the string unique
		public static string MakeUniqueNameUsingTrailingNumbers(IEnumerable<string> stringsToAddUniquelyTo, 
				string stringToAddUniquely, bool ignoreCase)
		{
			bool bLastCharUnderscore = LastChar(stringToAddUniquely) == '_';
			if(bLastCharUnderscore)
				// eg from Channel_3_, Channel_3
				stringToAddUniquely = RemoveLastChar(stringToAddUniquely);

		    string sBase = RemoveTrailingNumber(stringToAddUniquely);
				// eg from Channel_4, Channel

			// check if the passed string is already unnique; if so return as is
			bool bAlreadyUnique = true;
			foreach(string s in stringsToAddUniquelyTo)
			{
			    string s2 = s;
			    // A trailing underscore on the input is ignored on both sides of the comparison,
			    // so "Channel_3_" matches "Channel_3".
			    if(bLastCharUnderscore && LastChar(s2) == '_')
                    // eg from "Channel_3_"
                    s2 = RemoveLastChar(s2);
			    
				if(String.Compare(s2, stringToAddUniquely, ignoreCase) == 0)
				{
					bAlreadyUnique = false;
					break;
				}
			}
			if(bAlreadyUnique)
				return stringToAddUniquely; // the passed string is already unique, return it

			// else get a list of all the strings that need to be checked
		    List<string> matchingStrings = new List<string>();
			foreach(string s in stringsToAddUniquelyTo)
			{
				// Nulls are skipped here, but the uniqueness loop above passes them to LastChar
				// only when the input ended in an underscore.
				if(s != null)
				{
					string s2 = RemoveTrailingNumber(s);
					if(String.Compare(s2, sBase, ignoreCase) == 0)
						matchingStrings.Add(s);
				}
			}

			// find largest trailing value among the list of strings
			if(matchingStrings.Count > 0)
			{
				int iLargest = GetHighestTrailingNumber(matchingStrings);
				// Example: existing "Channel" and "Channel_4" give "Channel_5"; matching names
				// with no suffix count as -1, so a lone "Channel" gives "Channel_0".
				return sBase + "_" + (iLargest+1).ToString();
			}

			return stringToAddUniquely;
		}
	}
}
