namespace HangDump
{
    using System;
    using System.IO;
    using System.Text;

    // finding last numbered file, then subsequent method to find the next ready for write
    public class NumberedFileName
    {
        private NumberedFileName() { }

        /// <summary>
        /// Returns the index of the first character at or after start that differs from ch, or -1
        /// if the rest of the string is all ch.
        /// </summary>
        public static int FirstIndexNotOf(string s, char ch, int start)
        {
            for (int i = start; i < s.Length; i++)
                if (s[i] != ch)
                    return i;

            return -1;
        }

        /// <summary>
        /// IMPORTANT. This class expects to use FileName patterns with internal hash tags, "#", each representing a number.
        /// Example "Machine_ID_###.txt" with a set of 3 hashes. Matches will be Machine_ID_001.txt, Machine_ID_002.txt, etc...
        /// Pattern that is a directory and no files with matching pattern exist, this method returns the
        /// smallest numbered string.
        /// </summary>
        /// <param name="directory">as typed, drive + directory</param>
        /// <param name="pattern">file.txt should have internal #'s, ex: file_0##_.txt</param>
        /// <returns>file name from 'pattern' with the next number filled in. ex: directory = "C:/testDir" without matching files, pattern = "file_###.txt" --- > "file_000.txt"</returns>
        public static string FindNext(string directory, string pattern)
        {
            return FindNext(directory, pattern, /*returnLast*/ false, 0);
        }

        /// <summary>
        /// ndxBeforePattern lets '#' characters earlier in the name be taken literally. Only the
        /// first run of '#' at or after this index is numbered.
        /// </summary>
        public static string FindNext(string directory, string pattern, int ndxBeforePattern)
        {
            if ((ndxBeforePattern < 0) || (ndxBeforePattern >= pattern.Length))
            {
                throw new ArgumentException("The index where to start searching for the pattern must be contained in the string. Index passed = " + ndxBeforePattern + ", string = '" + pattern + "'");
            }

            return FindNext(directory, pattern, /*returnLast*/ false, ndxBeforePattern);
        }

        public static string FindLast(string directory, string pattern)
        {
            return FindNext(directory, pattern, /*returnLast*/ true, 0);
        }

        // pattern should look like "file_0##_.txt", do not include *, ?, \, or : chars.  Expected those char are searched for
        // as pattern symbols.  Any number of # symbols may be included, but they expect to be only contiguous ones, not separated
        // by other characters.  At most 18 # symbols are allowed, so that the largest number fits inside a long.
        // returns the next file name.  EX: directory = "C:/testdir", pattern = "file_psr####.asc" returns: "file_psr0007.asc"
        // the intent is to be unique in any possible maximum case.
        // if pattern is numbed like this ("file_osr_02000.txt"), folder C:/testdir contains file_osr_02000.txt, returns pattern path: "C:/testdir/file_psr_02001.txt"
        // if the pattern is not a file, or no previous files match, smallest pattern is returned. 
        // ex arg: dir = "C:/dir_with_no_matching_files", pattern = "file_osr_##.txt" ret: "file_osr_00.txt"
        private static string FindNext(string directory, string pattern, bool returnLast, int ndxBeforePattern)
        {
            // input validation.  
            if (pattern.Contains("*") || pattern.Contains("?"))
                throw new ArgumentException(string.Format("Pattern '{0}' must not contain wildcard characters, ('*','?')", pattern));
            // The pattern must be a bare file name, because it is passed straight to the directory
            // search as a filter.
            if (pattern.Contains("\\") || pattern.Contains(":"))
                throw new ArgumentException(string.Format("Pattern '{0}' must be a file name and cannot contain path characters, (':','\\')", pattern));



            // find position of start of hash zone, and first non hash char, this single sequence of hashes must be contiguous because it is composed as a number
            // in some cases, a search of the pattern might proceed the actual # zone. This test code makes sure if locates the #'s.
            int ndxFirstHash = pattern.IndexOf('#', ndxBeforePattern);
            // If the hashes run to the end of the pattern, this is -1.
            int ndxNonHashAfterHashes = (ndxFirstHash >= 0) ? FirstIndexNotOf(pattern, '#', ndxFirstHash + 1) : -1;
            // Any further '#' after the first run is rejected, so exactly one contiguous zone is
            // allowed.
            int ndxFirstHashAfterHashes = (ndxNonHashAfterHashes >= 0) ? pattern.IndexOf('#', ndxNonHashAfterHashes) : -1;
            // For example, "file_###.txt" gives ndxFirstHash 5, ndxNonHashAfterHashes 8, width 3.
            // A zone that ends the pattern yields a negative width and is not caught by the zero
            // test.
            int charsInHashZone = (ndxFirstHash >= 0) ? ndxNonHashAfterHashes - ndxFirstHash : 0; // subtract NonHashAfter - first is a difference of where each begins, consider case where the end and start are the same char, then width is zero (for empty zone)
            if ((0 == charsInHashZone) || (0 <= ndxFirstHashAfterHashes))
                throw new ArgumentException(string.Format
                    ("Pattern '{0}' must be of format abc###def, where ### is a single, contiguous string of '#' each of which stands for a single digit. At least one '#' must be present",
                    pattern));
            // every hash represents a digit, that's the limit of tname name possiblities.
            if (!Directory.Exists(directory))
            {
                throw new ArgumentException("Folder does not exist: " + directory);
            }
            // determine whether the number of chars in the zone exceeds the width of the number type used here, long
            // there is no warning possible for "0000000000000000000" for width 19 because that has value 0 so is just as ambiguous as returning an empty string
            long maxZoneValue;
            // The widest all-nines value must fit in a long. Width 18 parses and width 19 does
            // not, so the reported limit is 18.
            if (!long.TryParse(new string('9', charsInHashZone), out maxZoneValue))
                // get max value that this can represent, problem if the max value for a given width is too big to fit in a long
                throw new ArgumentException(string.Format
                    ("Pattern '{0}' contains a template that is too wide. Found width: {1}, allowed width: {2}",
                    pattern,
                    charsInHashZone,
                    long.MaxValue.ToString().Length - 1));       // upper bound is max posible long value

            // at this point, I know a directory exists, I know the pattern with at least 1 #, and I know how big zone can become without problem 

            //------------------------- perform upkeep -------------------------

            // convert option pattern of 0####.txt to 0????.txt
            StringBuilder newPattern = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char ch = pattern[i];//  start by assuming we'll add what it is
                // '#' characters before ndxBeforePattern are left in the wildcard pattern as
                // literals.
                if (i >= ndxBeforePattern)// look for pattern characters first, substitudes
                {
                    if (ch == '#') ch = '?';// convert # to "?" character
                }
                newPattern.Append(ch);// add whatever to the result
            }
            string wildcardPattern = newPattern.ToString();

            // Get file listing, an empty listing if the directory does not exist
            string[] files = DirectoryHelper.GetDirectoryFiles(directory, wildcardPattern, /*also get subfolders matching pattern*/ true);

            //------------------------- process file names of existing matching files -------------------------
            // compare file names to pattern long values, track biggest, -1 when none found
            long bigUnsignedValInZone = -1;
            // Subfolders are included, so a folder named like a numbered file also reserves its
            // number.
            for (int i = 0; i < files.Length; i++)
            {
                string filePath = files[i];
                string fileName = Path.GetFileName(filePath);
                // Names shorter than the zone end are skipped. The zone is read at the same offset
                // as in the pattern, so the literal prefix must have the same length.
                if (ndxFirstHash + charsInHashZone > fileName.Length)
                {
                    continue;
                }
                // long.TryParse accepts a leading sign or spaces, so a zone such as "-5" or " 7"
                // parses as a number.
                string hashZone = fileName.Substring(ndxFirstHash, charsInHashZone);
                long valueInZone;

                // ignore any file where the zone is non-numeric, "1#1#1#1" will not parse, "1234" will
                if (!long.TryParse(hashZone, out valueInZone))
                    continue;

                // file still in play, check if biggest so far
                if (valueInZone > bigUnsignedValInZone)// bigger than biggest so far?
                    bigUnsignedValInZone = valueInZone;// found a bigger long.
            }// repeat

            //------------------------- arithmetic on biggest from files -------------------------
            // as long as the # is too big to fit in width, return ""
            if (bigUnsignedValInZone >= maxZoneValue)
            {
                // An empty string means the zone is exhausted. For example, width 2 with "99"
                // already present gives "". With returnLast this also returns "" even though "99"
                // exists.
                return "";          // no more numbers available in the zone
            }
            // replacement = max(bigUnsignedValInZone + 1) to fill zone
            long replacement = returnLast ? bigUnsignedValInZone : bigUnsignedValInZone + 1;
            // With no matches, FindLast yields the zero-filled name. FindNext also yields zero,
            // since -1 + 1 = 0.
            if (returnLast && replacement < 0)// no matching files were found
                replacement = 0;

            // substitute the value in the zone, (replacing the # with the value)
            string fmt = @"{0:dn}".Replace("n", charsInHashZone.ToString()); // format string for value, {0:dn} on "d" is "zone d-wide", with n = zone width
            return pattern.Substring(0, ndxFirstHash) + string.Format(fmt, replacement) + pattern.Substring(ndxNonHashAfterHashes);
        }
    }
}
