/*
 * Static file-system helpers for three jobs: listing a directory's files (and optionally
 * subdirectories) under a name pattern, expanding a path pattern with wildcards in any segment
 * into the directories that exist, and copying a directory tree. The four GetDirectoryFiles
 * overloads all end in the one taking SearchOption and includeDirectories. The shorter overloads
 * default to the top directory only and to no directories. The public MatchDirectories starts a
 * private recursive walk with an empty head. Copy recurses on itself and gathers per-file failures
 * in the caller's list instead of stopping.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Misc.File
{
    public static class DirectoryHelper
    {
        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern, SearchOption option)
        {
            return GetDirectoryFiles(directoryPath, filterPattern, option, false);
        }

        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern, SearchOption option, bool includeDirectories)
        {
            // A missing directory yields an empty array rather than an exception. A null
            // filterPattern with an existing directory still throws at the Trim below.
            if (!Directory.Exists(directoryPath))
            {
                return new string[0];
            }

            filterPattern = filterPattern.Trim();
            // GetExtension includes the dot, so length 4 means a three-character extension such as
            // ".log". Other extensions are searched with the pattern unchanged.
            string extension = System.IO.Path.GetExtension(filterPattern);
            // Windows matches names whatever their case; Mono's search does not, so any extension is searched
            // and the case-blind filter below keeps the pattern's ("*.ppp" finds "(Bolt)[1].PPP").
            string[] files = Directory.GetFiles(directoryPath, extension.Length == 4 ? filterPattern.Substring(0, filterPattern.Length - 3) + "*" : filterPattern, option);
                
            // get rid if F:\Jalronex\Program\VFD.Log
            if (extension.Length == 4)
            {
                // The search above replaced the last three characters with "*", so "data*.log" was
                // searched as "data*.*". This loop keeps only names ending in ".log" in any case,
                // dropping for example "data1.lo" or "data1.logx".
                List<string> correctFiles = new List<string>();
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                    {
                        correctFiles.Add(files[i]);
                    }
                }

                files = correctFiles.ToArray();
            }

            // Directories are matched with the trimmed pattern as given, without the widening used
            // for files, and are appended after all the files.
            if (includeDirectories)
            {
                List<string> nameList = new List<string>(files);
                nameList.AddRange(Directory.GetDirectories(directoryPath,  filterPattern, option));
                files = nameList.ToArray();
            }
            return files;
        }

        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern)
        {
            return GetDirectoryFiles(directoryPath, filterPattern, SearchOption.TopDirectoryOnly);
        }

        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern, bool includeDirectories)
        {
            return GetDirectoryFiles(directoryPath, filterPattern, SearchOption.TopDirectoryOnly, includeDirectories);
        }

        /// <summary>
        /// Recursive method to walk directory tree
        /// </summary>
        /// <param name="head"></param>
        /// <param name="tailPattern"></param>
        /// <param name="matches"></param>
        private static void MatchDirectories(string head, string tailPattern, List<string> matches)
        {
            // Segments are split on either slash but joined here with a backslash, so every path
            // this walk builds uses '\'.
            char[] separators = { '\\', '/' };
            const char slash = '\\';
            char[] wildcards = { '?', '*' };

            // head is passed as a literal path to Directory.Exists and GetDirectories, so it must
            // hold no wildcard.
            if (head.IndexOfAny(wildcards) >= 0)
                throw new ArgumentException(string.Format(
                    "head must not contain wildcard, found: '{0}'", head));

            // An empty head is the starting state from the public overload, so the existence check
            // waits until the first segment has been added.
            if (head != "")
            {
                if (!Directory.Exists(head))
                    return;

                // Once every segment is consumed, an existing head is a full match.
                if (tailPattern == "")
                {
                    // stop recursion and command match
                    matches.Add(head);
                    return;
                }
            }

            // continue recursion
            List<string> tails = new List<string>(
                tailPattern.Split(separators, StringSplitOptions.RemoveEmptyEntries));

            // RemoveEmptyEntries drops leading and doubled separators. An empty pattern gives no
            // segments and therefore no matches.
            if (tails.Count > 0)
            {
                // The rest of the pattern is rebuilt with a leading backslash, which the split at
                // the next level removes again.
                string newTailPattern = "";
                for (int i = 1; i < tails.Count; i++)
                    newTailPattern = newTailPattern + slash + tails[i];

                string firstTail = tails[0];

                // Example: for "C:\logs\run*\out", "C:" and "logs" are appended literally. Then
                // each directory of C:\logs matching "run*" is recursed into with tail "\out", and
                // each one that has an out subdirectory is added.
                if (firstTail.IndexOfAny(wildcards) >= 0)
                {
                    string[] fileEntries = Directory.GetDirectories(head, firstTail, SearchOption.TopDirectoryOnly);
                    foreach (string s in fileEntries)
                        MatchDirectories(s, newTailPattern, matches);
                }
                else
                {
                    // Literal segments are appended without a check; a missing directory is caught
                    // by Directory.Exists one level down.
                    string newHead = head;
                    if (newHead != "")
                        newHead = newHead + slash;
                    newHead = newHead + tails[0];
                    MatchDirectories(newHead, newTailPattern, matches);
                }
            }
        }

        public static List<string> MatchDirectories(string directoryPattern)
        {
            List<string> matches = new List<string>();
            MatchDirectories("", directoryPattern, matches);
            return matches;
        }

        public static void Copy(string srcDir, string trgParent, List<string> errorMessages)
        {
            // Listing the source and creating the target are outside any try, so a failure there
            // ends the whole copy.
            string[] files = Directory.GetFiles(srcDir, "*.*", SearchOption.TopDirectoryOnly);
            string[] childDirs = Directory.GetDirectories(srcDir, "*.*", SearchOption.TopDirectoryOnly);

            if (!Directory.Exists(trgParent))
                Directory.CreateDirectory(trgParent);

            // first copy all the files in this directory
            foreach (string f in files)
            {
                string fileName = System.IO.Path.GetFileName(f);
                string trgFileName = System.IO.Path.Combine(trgParent, fileName);
                try
                {
                    // File.Copy without overwrite fails when the target file already exists. That
                    // failure is recorded in errorMessages, and the loop goes on with the next
                    // file.
                    System.IO.File.Copy(f, trgFileName);
                }
                catch (Exception e)
                {
                    errorMessages.Add(string.Format("Error copying {0} to {1}: '{2}'", f, trgFileName, e.Message));
                }
            }

            // now deal with the child directories recursively
            foreach (string d in childDirs)
            {
                // Each child directory goes under a same-named folder in the target, depth first,
                // after all files of the current level.
                string dirName = System.IO.Path.GetFileName(d);
                string trgDirName = System.IO.Path.Combine(trgParent, dirName);

                Copy(d, trgDirName, errorMessages);
            }
        }
    }
}
