using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;

namespace Misc.File
{
    public class NumberedFileName
    {
        NumberedFileName() { }

        #region support to find sequential file in folder
        /// <summary>
        /// Forms a file name which doesn't refer to a current file name.
        /// Searches for files starting with the largest numeric value. returns the next sequential
        /// number following that.
        /// 
        /// Returns empty if the next number does not fit into the number of digits present.
        /// </summary>
        /// <param name="directory">the directory in which to search for files</param>
        /// <param name="pattern">pattern that specifies the number of digits found in the pattern, e.g. "test##.txt" matches 2 digits, "test####.txt" matches 4 digits</param>
        public static string FindNext(string directory, string pattern)
        {
            return FindNext(directory, pattern, false, 0);
        }
        /// <summary>
        /// Forms a file name which doesn't refer to a current file name.
        /// Searches for files starting with the largest numeric value, returns the next sequential
        /// number following that, but only includes files that have the + the full text of
        /// the parameter pattern starting at the ndxBeforePattern character in the string.
        /// 
        /// For example a pattern, "test_index##.txt" with ndxBeforePattern = 4, would ignore 
        /// a file named "extra_test_index12.txt" even though it is a file starting in a directory,
        /// because the characters "test_index##.txt" in the file name start at index 6 and not index 4.
        /// Likewise a pattern "test_index##.txt", with ndxBeforePattern = 0, would not match
        /// a file name "extra_test_index12.txt" because a match only matches characters starting at
        /// ndxBeforePattern.
        /// 
        /// Returns empty if the next number does not fit into the number of digits present.
        /// </summary>
        /// <param name="directory">the directory in which to search for files</param>
        /// <param name="pattern">pattern that specifies the number of digits found in the pattern, e.g. "test_index##.txt" matches 2 digits, "test_index####.txt" matches 4 digits</param>
        /// <param name="ndxBeforePattern">index in the pattern after which there must be an exact match, e.g. give index 5 in the pattern "test_index####.txt" to 
        /// search for a file name with ####'s that begins with "test_index". Increasing the value of ndxBeforePattern eliminates files that have preceding or extraneous characters.
        /// For example a pattern, "index##.txt" with ndxBeforePattern = 4, would ignore 
        /// a file named "extra_index12.txt" because the characters "test_index##.txt" in the file name start at index 6 and not index 4.</param>
        public static string FindNext(string directory, string pattern, int ndxBeforePattern)
        {
            return FindNext(directory, pattern, ndxBeforePattern, -1);
        }

        public static string FindNext(string directory, string pattern, int ndxBeforePattern, int ndxAfterPattern)
        {
            if (ndxBeforePattern < 0 || ndxBeforePattern >= pattern.Length)
            {
                throw new ArgumentException(
                    "The index where to start searching for the pattern must be contained in the string. Index passed = " 
                    + ndxBeforePattern 
                    + ", string = '" + pattern + "'");
            }
            return FindNext(directory, pattern, false, ndxBeforePattern, ndxAfterPattern);
        }


        public static string FindLast(string directory, string pattern)
        {
            return FindNext(directory, pattern, true, 0);
        }

        private static string FindNext(string directory, string pattern, bool returnLast, int ndxBeforePattern)
        {
            return FindNext(directory, pattern, returnLast, ndxBeforePattern, -1);
        }

        private static string FindNext(string directory, string pattern, bool returnLast, int ndxBeforePattern, int ndxAfterPattern)
        {
            if (pattern.Contains("*") || pattern.Contains("?"))
            {
                throw new ArgumentException(string.Format("Pattern '{0}' must not contain wildcard characters, ('*','?')", pattern));
            }
            if (pattern.Contains("\\") || pattern.Contains(":"))
            {
                throw new ArgumentException(string.Format("Pattern '{0}' must be a file name and cannot contain path characters, (':','\\')", pattern));
            }


            int ndxEnd = ndxAfterPattern;
            if (ndxEnd < ndxBeforePattern)
            {
                ndxEnd = pattern.Length;
            }
            // Finds the first run of '#' at or after ndxBeforePattern. Its length gives the number
            // of digits in the file number.
            int macroNdxBeginsAt = pattern.IndexOf('#', ndxBeforePattern);
            int macroNdxEndAt = -1;
            int digitsUntilEnd;
            if (macroNdxBeginsAt >= 0)
            {
                // This passes ndxEnd - macroNdxBeginsAt as the count to FirstIndexNotOf, which
                // limits the run to ndxEnd. For "test##.txt" with no upper index, the run starts
                // at 4.
                digitsUntilEnd = ndxEnd - macroNdxBeginsAt - 1;
                if (digitsUntilEnd >= 0)
                {
                    macroNdxEndAt = Misc.Text.Strings.FirstIndexNotOf(pattern, '#', macroNdxBeginsAt + 1, digitsUntilEnd + 1);
                }
            }
            if (macroNdxEndAt < 0)
            {
                macroNdxEndAt = pattern.Length;
            }

            // A second '#' run after the first one makes the pattern ambiguous and is rejected
            // below.
            int macroNdxEnd2 = macroNdxEndAt < ndxEnd ? pattern.IndexOf('#', macroNdxEndAt) : -1;

            int numUnitsAvailable = macroNdxBeginsAt >= 0 ? macroNdxEndAt - macroNdxBeginsAt : 0;

            if (numUnitsAvailable == 0 || macroNdxEnd2 >= 0)
            {
                if (ndxAfterPattern >= 0)
                {
                    if (numUnitsAvailable == 0)
                    {
                        throw new ArgumentException("Digit Pattern # not found in range (" + ndxBeforePattern + " .. " + ndxAfterPattern + ") of '" + pattern + "'");
                    }
                    if (macroNdxEnd2 >= 0)
                    {
                        throw new ArgumentException("Multiple Digit Patterns # found in range (" + ndxBeforePattern + " .. " + ndxAfterPattern + ") of '" + pattern + "'");
                    }
                    
                }
                else
                {
                    if (numUnitsAvailable == 0)
                    {
                        throw new ArgumentException("Digit Pattern # not found after index " + ndxBeforePattern + " in '" + pattern + "'");
                    }
                    if (macroNdxEnd2 >= 0)
                    {
                        throw new ArgumentException("Multiple Digit Patterns # found after index " + ndxBeforePattern + " in '" + pattern + "'");
                    }
                }
                // Reached only if the checks above throw nothing. It keeps this branch from ever
                // going on with a bad pattern.
                throw new ArgumentException("Failed for arguments ndxBeforePattern = " + ndxBeforePattern + "; ndxAfterPatter = " + ndxAfterPattern + "; pattern = '" + pattern + "'");

            }

            if (!System.IO.Directory.Exists(directory))
            {
                throw new ArgumentException("Folder does not exist: " + directory);
            }

            long maxP;
            // The largest number the width can hold, e.g. 99 for two '#'. A width above 18 digits
            // does not fit in a long and is rejected.
            if (!long.TryParse(new string('9', numUnitsAvailable), out maxP))
            {
                throw new ArgumentException(
                    string.Format("Pattern '{0}' contains a template that is too wide. Found width: {1}, allowed width: {2}",
                        pattern, 
                        numUnitsAvailable, 
                        long.MaxValue.ToString().Length - 1));
            }
            StringBuilder sb = new StringBuilder();

            int digitsLeftToMatch = 0;
            int i;
            char c;
            for (i = 0; i < pattern.Length; i++)
            {
                c = pattern[i];
                // Only the first numUnitsAvailable '#' at or after ndxBeforePattern become
                // single-character wildcards. Any '#' before that index stays literal in the file
                // search.
                if (i >= ndxBeforePattern && digitsLeftToMatch < numUnitsAvailable && c == '#')
                {
                    c = '?';
                    digitsLeftToMatch++;
                }
                sb.Append(c);
            }
            string fileWildcardPattern = sb.ToString();

            string[] list = DirectoryHelper.GetDirectoryFiles(directory, fileWildcardPattern, true);

            long maxX = -1;

            foreach (var str in list)
            {
                string name = System.IO.Path.GetFileName(str);
                // The number is read from the same position in the file name as the '#' run in the
                // pattern. Names too short to hold it, or with text there that does not parse, are
                // skipped.
                if (macroNdxBeginsAt + numUnitsAvailable <= name.Length)
                {
                    String matchVal = name.Substring(macroNdxBeginsAt, numUnitsAvailable);
                    
                    long matchVal_parsed;
                    if (long.TryParse(matchVal, out matchVal_parsed) && matchVal_parsed > maxX)
                    {
                        maxX = matchVal_parsed;
                    }
                }
            }
            // When the highest number found is already the largest that fits, there is no next
            // name and FindNext returns "". For "##" with file 99 present the result is "".
            if (!returnLast && maxX >= maxP)
            {
                return ""; // OUT OF RANGE:  value will not fit into the numbering system described by the pattern of '#' chars
            }
            // maxX stays -1 when no file matches, so the next name gets 0. FindLast also gives 0
            // in that case, raised from -1.
            long p = returnLast ? maxX : maxX + 1;
            if (returnLast && p < 0)
            {
                p = 0;
            }

            // Builds a format like "{0:d4}", which pads with zeros to the '#' width. 7 with width
            // 4 gives "0007".
            string formattedNumber = "{0:dn}".Replace("n", numUnitsAvailable.ToString());
            return pattern.Substring(0, macroNdxBeginsAt) + string.Format(formattedNumber, p) + pattern.Substring(macroNdxEndAt);
        }

        /// <summary>
        /// Forms the next file name in a cycle of numbered files: among the files whose number
        /// lies within minFileIndex .. maxFileIndex, the most recently written one is taken and
        /// the name with the following number is returned. When that number exceeds maxFileIndex,
        /// numbering starts again at minFileIndex.
        /// 
        /// For instance: given filePattern "half-####.txt" and minFileIndex = 1000, maxFileIndex = 1200
        /// expects files such as:
        /// 
        ///   half-1000.txt
        ///      :
        ///   half-1160.txt
        ///      :
        ///   half-1200.txt
        /// 
        /// </summary>
        public static String FindNextInCycle(string directory, string pattern, int ndxBeforePattern, int minFileIndex, int maxFileIndex)
        {
            if (pattern.Contains("*") || pattern.Contains("?"))
            {
                throw new ArgumentException(string.Format("Pattern '{0}' must not contain wildcard characters, ('*','?')", pattern));
            }
            if (pattern.Contains("\\") || pattern.Contains(":"))
            {
                throw new ArgumentException(string.Format("Pattern '{0}' must be a file name and cannot contain path characters, (':','\\')", pattern));
            }

            int macroNdxBeginsAt = pattern.IndexOf('#', ndxBeforePattern);
            // Unlike FindNext, the '#' run is not limited by an upper index, and one run only is
            // allowed after ndxBeforePattern.
            int macroNdxSecond = macroNdxBeginsAt >= 0 ? Misc.Text.Strings.firstIndexNotOf(pattern, '#', macroNdxBeginsAt + 1) : -1;
            int macroNdxEnd2 = macroNdxSecond >= 0 ? pattern.IndexOf('#', macroNdxSecond) : -1;
            int numDigits = macroNdxBeginsAt >= 0 ? macroNdxSecond - macroNdxBeginsAt : 0;

            if (numDigits == 0 || macroNdxEnd2 >= 0)
            {
                throw new ArgumentException(string.Format("Pattern '{0}' must be of format abc###def, where ### is a single, contiguous string of '#' each of which stands for a single digit. At least one '#' must be present", pattern));
            }

            if (!System.IO.Directory.Exists(directory))
            {
                throw new ArgumentException("Folder does not exist: " + directory);
            }

            long maxP;
            if (!long.TryParse(new string('9', numDigits), out maxP))
            {
                throw new ArgumentException(
                    string.Format("Pattern '{0}' contains a template that is too wide. Found width: {1}, allowed width: {2}",
                        pattern, numDigits, long.MaxValue.ToString().Length - 1));
            }
            StringBuilder sb = new StringBuilder();

            int i;
            char c;
            for (i = 0; i < pattern.Length; i++)
            {
                c = pattern[i];
                // Every '#' from ndxBeforePattern on becomes '?'. Validation above already ensures
                // there is only one run.
                if (i >= ndxBeforePattern && c == '#')
                {
                    c = '?';
                }
                sb.Append(c);
            }
            string fileWildcardPattern = sb.ToString();

            string[] list = DirectoryHelper.GetDirectoryFiles(directory, fileWildcardPattern);

            List<SortInfo> potentialFiles = new List<SortInfo>(list.Length);
            foreach (var str in list)
            {
                string name = System.IO.Path.GetFileName(str);
                if (macroNdxBeginsAt + numDigits <= name.Length)
                {
                    String matchVal = name.Substring(macroNdxBeginsAt, numDigits);
                    
                    long matchVal_parsed;
                    if (long.TryParse(matchVal, out matchVal_parsed) &&
                            minFileIndex <= matchVal_parsed && matchVal_parsed <= maxFileIndex)
                    {
                        potentialFiles.Add(new SortInfo(str, matchVal_parsed));
                    }
                }
            }
            // Sorts by last write time, oldest first, so the last item is the file written most
            // recently. The next number follows that file's number, not the highest number.
            potentialFiles.Sort();
            int n = potentialFiles.Count - 1;

            // With no file in range the cycle starts at minFileIndex. For range 1000..1200 with
            // half-1160.txt newest, the result is half-1161.txt.
            long p = potentialFiles.Count > 0 ? potentialFiles[n].PatternValue + 1 : minFileIndex;

            // cycle back to the beginning of the range if the top value is exceeded
            if (p > maxFileIndex)
            {
                p = minFileIndex;
            }

            // A p with more digits than the '#' run is not cut short. Only the first numDigits
            // characters are placed into the pattern below.
            string formattedNumber = p.ToString().PadLeft(numDigits, '0');

            // To form the expected file name, we harden the pattern with the numbers we expect to find.
            int iNd = 0;
            sb.Length = 0;

            for (i = 0; i < pattern.Length; i++)
            {
                c = pattern[i];
                if (i >= ndxBeforePattern && c == '#' && iNd < formattedNumber.Length)
                {
                    c = formattedNumber[iNd++];
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Orders found files by last write time only; PatternValue is not used in the comparison.
        /// </summary>
        private class SortInfo : IComparable<SortInfo>
        {
            public System.IO.FileInfo File;
            public long PatternValue;


            public SortInfo(String sFullPath, long patternValue)
            {
                File = new System.IO.FileInfo(sFullPath);
                PatternValue = patternValue;
            }

            public int CompareTo(SortInfo other)
            {
                return File.LastWriteTime.CompareTo(other.File.LastWriteTime);
            }

            public override string ToString()
            {
                return File.LastWriteTime + " - " + File.Name;
            }
        }
        #endregion
    }
}
