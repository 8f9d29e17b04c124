/*
 * Text helpers that skip runs of chosen characters and split a string on one delimiter, along with
 * parser delegate types.
 */
using System;
using System.Collections.Generic;

namespace Misc.Text
{
	public class Parsing
	{
		public const string WhiteSpace = " \t\r\n";

		public delegate Object Parser(string s);
		public delegate T Parser<T>(string s);

		public delegate bool TryParser(string s, out Object value);
		public delegate bool TryParser<T>(string s, out T value);

		public static readonly char[] WS=new char[] {' ', '\t', '\r', '\n'};

		/// <summary>
		/// Returns the index of the first character in [start, min(end, length)) that is not in
		/// ignoredChars, or that limit if every character is skipped; for example, skipAnyOf("
		/// ab", WhiteSpace, 0) gives 2.
		/// </summary>
		public static int skipAnyOf(string s, string ignoredChars, int start, int end)
		{
			int l = end < s.Length ? end : s.Length;
			for(int i=start; i<l; i++)
			{
				int index = ignoredChars.IndexOf(s[i]);
				if (index <0) return i;
			}
			return l;
		}


		public static int skipAnyOf(string s, string ignoredChars, int start)
		{
			return Parsing.skipAnyOf(s, ignoredChars, start, s.Length);
		}

		public static List<string> ParseDelimitedString(string DelimitedString, char Delimiter)
		{
			var strings = new List<string>();
			// Null or empty input gives an empty list, and a trailing delimiter adds no empty
			// item: "a,,b," gives "a", "", "b".
			while(DelimitedString!=null && DelimitedString != "")
			{
				string item;
				int i = DelimitedString.IndexOf(Delimiter);
				if(i>=0)
				{
					item = DelimitedString.Substring(0, i);
					DelimitedString = DelimitedString.Substring(i+1);
				}
				else
				{
					item = DelimitedString;
					DelimitedString = "";
				}
				strings.Add(item);
			}
			return strings;
		}

	}
}
