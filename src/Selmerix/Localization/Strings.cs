/*
 * Extracts the composite-format placeholders from a string, normalises them by removing spaces and
 * sorting, and compares the sets from a source and a translated string. ResStr uses this to reject
 * translations whose placeholders differ from English. Problem messages are returned as text with
 * their braces doubled, because they are later passed through Msg.L as format strings.
 */
using System;
using System.Collections.Generic;
namespace Selmerix.Localization
{
	internal static class Strings {
		#region Private Constants

		private const int cZero = (int)'0';
		private const int cNine = (int)'9';
		#endregion
		
		#region Public Methods
		private static string ShowFormats(List<string> fmts) {
			string ret = "";
			foreach (string f in fmts)
			{
				ret += f + " ";
			}
			return ret;
		}
		/// <summary>
		/// Only messages added by this call, from index start onward, get their braces escaped.
		/// Earlier entries in errors are left alone.
		/// </summary>
		public static void ValidateFormatStrings(string src, string trg, List<string> errors) {
			int start = errors.Count;
			ValidateFormatStrings_(src, trg, errors);
			int stop = errors.Count;
			for (int i = start; i < stop; ++i)
			{
				//Need to escape '{' and '}' because this message will be passed through 
				//our Msg.L(msg, params objects[]) method which will try to format them.
				string s = errors[i];
				s = s.Replace("{", "{{");
				s = s.Replace("}", "}}");
				errors[i] = s;
			}
		}
		/// <summary>
		/// Both lists are sorted and deduplicated before comparison, so placeholder order and
		/// repetition do not matter. For example, "{0} of {1}" and "{1} von {0} {0}" both give
		/// ["{0}", "{1}"] and pass.
		/// </summary>
		private static void ValidateFormatStrings_(string src, string trg, List<string> errors) {
			bool showSrc = false, showTrg = false;

			List<string> srcParams = new List<string>();
			List<string> trgParams = new List<string>();
			string problem = null;
			problem = ExtractFormatParams_(src, srcParams);
			if (problem != null) {
				errors.Add(string.Format("Formatting error for source string '{0}':", src));
				errors.Add(problem);
				showSrc = true;
			}
			problem = ExtractFormatParams_(trg, trgParams);
			if (problem != null) {
				errors.Add(string.Format("Formatting error for target string '{0}':", trg));
				errors.Add(problem);
				showTrg = true;
			}
			
			srcParams = RemoveDuplicateFormats(srcParams);
			trgParams = RemoveDuplicateFormats(trgParams);
			
			if (!CompareFormats(srcParams, trgParams)) {
				errors.Add(string.Format("Translated formatting does not match to source formatting:", trg));
				errors.Add("Source: " + ShowFormats(srcParams));
				errors.Add("Target: " + ShowFormats(trgParams));
				showSrc = true;
				showTrg = true;
			}
			
			if (showSrc) errors.Add("Source: " + src);
			if (showTrg) errors.Add("Target: " + trg);
		}
		public static string ExtractFormatParams(string format, List<string> fmts) {
			string s = ExtractFormatParams_(format, fmts);
			if (s != null) {
				s = s.Replace("{", "{{");
				s = s.Replace("}", "}}");
			}
			return s;
		}
		/// <summary>
		/// A single left-to-right scan. "{{" and "}}" are skipped as escapes, a second '{' before a
		/// '}' is rejected, and each complete "{...}" is collected. For example, "a{0}b{1:N2}"
		/// yields "{0}" and "{1:N2}". Error texts mark the failing position with '|' between a
		/// prefix and the remainder. A null format returns no problem and no placeholders.
		/// </summary>
		private static string ExtractFormatParams_(string format, List<string> fmts) {//The fmts list parameter stores the output.
			if (format == null) return null;

			int level = 0;
			int start = -1;
			int length = format.Length;
			int lastChar = length - 1;
			for (int i = 0; i < format.Length; ++i) {
				char c = format[i];
				if (c == '{') {
					// "{{" is an escaped brace; both characters are skipped, so "{{" never
					// opens a placeholder.
					if (i < lastChar && format[i + 1] == '{') {//escape
						++i;
						continue;
					} else {//open bracket
						if (level > 0) return "Unexpected open brace: '" + format.Substring(0, i + 1) + '|' + format.Substring(i);
						level++;
						start = i;
					}
				}
				if (c == '}') {
					if (i < lastChar && format[i + 1] == '}') {//escape
						++i;
						continue;
					} else {//close bracket
						level--;
						if (level == 0) {
							string f = format.Substring(start, i + 1 - start);
							fmts.Add(f);
							start = -1;
						} else if (level < 0) {
							return "Unexpected closing brace: '" + format.Substring(0, i + 1) + '|' + format.Substring(i);
						}
					}
				}
			}
			// A start that is still set means a '{' was opened and never closed.
			if (start >= 0) {
				return "Did not find a matching closing brace: '" + format.Substring(0, start + 1) + '|' + format.Substring(start);
			}
			// Spaces are removed so "{ 0 }" and "{0}" compare equal. The list is then sorted for
			// RemoveDuplicateFormats and CompareFormats.
			for(int i = 0; i < fmts.Count; i++) {
				string s = fmts[i];
				s = s.Replace(" ", "");
				fmts[i] = s;
			}
		    fmts.Sort();
			return null;
		}
		/// <summary>
		/// Removes only adjacent duplicates, so the input must already be sorted. It returns a new
		/// list and leaves fmts unchanged.
		/// </summary>
		public static List<string> RemoveDuplicateFormats(List<string> fmts) {
			List<string> ret = new List<string>(fmts.Count);
			if (fmts.Count == 0) return ret;
			string fPrev = fmts[0]; ret.Add(fPrev);
			for (int i = 1; i < fmts.Count; ++i)
			{
				string fCurr = fmts[i];
				if (fCurr != fPrev) {
					fPrev = fCurr;
					ret.Add(fCurr);
				}
			}
			return ret;
		}
		/// <summary>
		/// Parses the text between '{' and the first ':' or '}'. For example, "{12:N2}" gives 12,
		/// and a non-numeric index gives -1.
		/// </summary>
		public static int GetFormatIndex(string fmt) {
			int i0 = -1;
			int i;
			for (i = 0; i < fmt.Length; ++i) {
				if (fmt[i] == '{') {
					i0 = i + 1;
					break;
				}
			}
			int i1 = i0 + 1;
			char c;
			for (i = i0 + 1; i < fmt.Length; ++i) {
				c = fmt[i];
				if (c == ':' || c == '}') {
					i1 = i;
					break;
				}
			}
			string pNoStr = fmt.Substring(i0, i1 - i0);
			int pNo;
			if (!int.TryParse(pNoStr, out pNo)) return -1;
			return pNo;
		}
		/// <summary>
		/// Counts distinct indices, so "{0}" and "{0:N2}" count once.
		/// </summary>
		public static int CountUniqueFormatParams(List<string> fmts) {
			List<int> ndxes = new List<int>(fmts.Count);
			int n;
			foreach (string fmt in fmts) {
				n = GetFormatIndex(fmt);
				if (!ndxes.Contains(n)) ndxes.Add(n);
			}
			return ndxes.Count;
		}
		/// <summary>
		/// Ordinal element-by-element equality, so both lists must be normalised the same way
		/// first.
		/// </summary>
		public static bool CompareFormats(List<string> fmtsLeft, List<string> fmtsRight) {
			if (fmtsLeft.Count != fmtsRight.Count) return false;
			for (int i = 0; i < fmtsLeft.Count; ++i) {
				if (fmtsLeft[i] != fmtsRight[i]) return false;
			}
			return true;
		}
		#endregion
	}
} // namespace Selmerix.Localization
