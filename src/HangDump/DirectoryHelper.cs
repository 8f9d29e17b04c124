/*
 * Lists the files, and optionally the subdirectories, that match a wildcard pattern in a folder. A
 * folder that does not exist gives an empty array. The three shorter overloads default to
 * searching only the top folder and to leaving out directories, then all call the four-argument
 * method.
 */
namespace HangDump
{
    using System.IO;
    using System.Collections.Generic;

    class DirectoryHelper
    {
        public static string[] GetDirectoryFiles(string directoryPath,
                                                 string filterPattern,
                                                 SearchOption option,
                                                 bool includeDirectories)
        {
            if (!Directory.Exists(directoryPath))
            {
                return new string[0];
            }

            string[] files = Directory.GetFiles(directoryPath, filterPattern, option);

            string Extension = Path.GetExtension(filterPattern);

            // Directory.GetFiles also returns names whose extension only starts with a
            // three-character extension in the pattern, so "*.txt" can yield "a.txtx". This loop
            // keeps only names that really end in the extension. A length of 4 means a dot plus
            // three characters, for example ".txt"; any other width skips the filter.
            if (Extension.Length == 4)
            {
                List<string> newFiles = new List<string>();

                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].EndsWith(Extension, System.StringComparison.OrdinalIgnoreCase))
                        newFiles.Add(files[i]);
                }

                files = newFiles.ToArray();
            }

            if (includeDirectories)
            {
                List<string> newFilesOrdirectories = new List<string>(files);

                // Directories are added after the extension filter, so they are not checked
                // against it.
                newFilesOrdirectories.AddRange(Directory.GetDirectories(directoryPath, filterPattern, option));

                files = newFilesOrdirectories.ToArray();
            }

            return files;
        }

        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern)
        {
            return GetDirectoryFiles(directoryPath, filterPattern, SearchOption.TopDirectoryOnly);
        }

        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern, SearchOption option)
        {
            return GetDirectoryFiles(directoryPath, filterPattern, option, false);
        }

        public static string[] GetDirectoryFiles(string directoryPath, string filterPattern, bool includeDirectories)
        {
            return GetDirectoryFiles(directoryPath, filterPattern, SearchOption.TopDirectoryOnly, includeDirectories);
        }
    }
}
