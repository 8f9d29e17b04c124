/*
 * Attaches diagnostic detail to an exception. CheckForAdditionalInfo walks the whole
 * InnerException chain, and where a message reports a file held by another process, it extracts
 * the path and records the names of processes holding that file. Errors raised while gathering
 * this detail are stored as text lines instead of being thrown. ExceptionsTracker turns an
 * exception chain into text, either one string or an indented list of lines.
 */
#pragma warning disable 1591

#region Using directives

#endregion

namespace WelsaRia {
    /// <summary>
    /// Implicit conversions let a plain Exception be passed where ExceptionInfo is expected. Info
    /// stays null until something fills it.
    /// </summary>
    public class ExceptionInfo {
        public System.Exception EX = null;
        public AdditionalInfo Info = null;

        public static implicit operator ExceptionInfo(System.Exception ex) { return new ExceptionInfo { EX = ex }; }
        public static implicit operator System.Exception (ExceptionInfo info) { return info.EX; }

        public class AdditionalInfo {
            public System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>> ProcessesHoldingFileByFile = null;
            public System.Collections.Generic.List<string> ProcessingErrors = null;

            /// <summary>
            /// ContainsInfo is true as soon as either collection exists, even if empty.
            /// ContainsFileLockingInfo also needs at least one file entry.
            /// </summary>
            public bool ContainsInfo { get { return ProcessesHoldingFileByFile != null || ProcessingErrors != null; } }
            public bool ContainsFileLockingInfo { get { return ProcessesHoldingFileByFile != null && ProcessesHoldingFileByFile.Count > 0; } }

            /// <summary>
            /// Creates the list on first use and appends the message and stack lines for the whole
            /// chain of ex.
            /// </summary>
            public void JoinProcessingError(System.Exception ex) {
                if (ProcessingErrors == null) ProcessingErrors = new System.Collections.Generic.List<string>();
                ExceptionsTracker.GetFullInfo(ProcessingErrors, ex);
            }

            /// <summary>
            /// Keeps one set per file path. A non-null status message is stored instead of process
            /// names, and repeated calls for the same file add to the same set.
            /// </summary>
            public void JoinLockedFile(string sFile) {
                if (ProcessesHoldingFileByFile == null) {
                    ProcessesHoldingFileByFile = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<string>>();
                }
                if (!ProcessesHoldingFileByFile.ContainsKey(sFile)) {
                    ProcessesHoldingFileByFile.Add(sFile, new System.Collections.Generic.HashSet <string>());
                }
                System.Collections.Generic.HashSet<string> hset = ProcessesHoldingFileByFile[sFile];

                string retStatusMsg;      //Status message returned by the WhoHasFile.GetProcessNamesHoldingFile call
                string[] names = WhoHasFile.GetProcessNamesHoldingFile(sFile, out retStatusMsg);
                if (retStatusMsg != null) {
                    hset.Add(retStatusMsg);  //Add the status message
                } else if (names != null) {
                    hset.UnionWith(names);  //Add the process names
                }
            }
        }

        /// <summary>
        /// Recognises the locked-file message only by its literal English text. For example, a
        /// message naming 'C:\data\x.txt' records "C:\data\x.txt".
        /// </summary>
        private static void CheckForAdditionalInfo(System.Exception e, AdditionalInfo info, int level) {
            try {
                if (e != null && e.Message != null) {
                    // Begin Example Exception:
                    // The process cannot access the file '\India\CarrierInfo.txt' because it is being used by another process.
                    // "The process cannot access the file '" and "' because it is being used by another process." Are from MSFT's internal string resources
                    int tmp1 = e.Message.IndexOf("The process cannot access the file '");
                    if (tmp1 >= 0) {
                        int nfilestart = tmp1 + "The process cannot access the file '".Length;
                        int nfileend = e.Message.IndexOf("' because it is being used by another process.", nfilestart);
                        // Requires a non-empty path. nfileend is -1 when the closing phrase is
                        // missing, which also fails this test.
                        if (nfileend > nfilestart) {
                            string sFile = e.Message.Substring(nfilestart, nfileend - nfilestart);
                            info.JoinLockedFile(sFile);
                        }
                    }
                    // End Example Exception
                }
            } catch (System.Exception ex2) {
                try {
                    info.JoinProcessingError(ex2);
                } catch (System.Exception) {
                }
            }
        }

        /// <summary>
        /// Checks the outermost exception first, then each inner one. It returns null when nothing
        /// was found. After a mid-walk failure it returns what was collected, plus the error.
        /// </summary>
        public static AdditionalInfo CheckForAdditionalInfo(System.Exception e) {
            AdditionalInfo retInfo = null;
            try {
                retInfo = new AdditionalInfo();
                int level = 0;
                System.Exception ex = e;
                while (ex != null) {
                    CheckForAdditionalInfo(ex, retInfo, level++);
                    ex = ex.InnerException;
                }
                if (!retInfo.ContainsInfo) retInfo = null; //drop it if it doesn't contain any info.
            } catch (System.Exception ex2) {
                try {
                    retInfo.JoinProcessingError(ex2);
                } catch (System.Exception) {
                }
            }
            return retInfo;
        }       

    }


    internal static class ExceptionsTracker {
        /// <summary>
        /// Appends each level's message and stack trace, outermost first, with no indentation.
        /// </summary>
        public static string getFullInfo(System.Exception e) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (System.Exception ex = e; ex != null; ex = ex.InnerException) {
                sb.AppendLine(ex.Message);
                sb.AppendLine(ex.StackTrace);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Indents each level's message by 4 spaces per depth and its stack lines one level deeper,
        /// dropping frames that begin with "at System.". For example, a depth-1 message gets 4
        /// spaces and its frames get 8. It appends to errors and returns that same list.
        /// </summary>
        public static System.Collections.Generic.List<string> GetFullInfo(System.Collections.Generic.List<string> errors, System.Exception e) {
            int level = 0;
            for (System.Exception ex = e; ex != null; ex = ex.InnerException) {
                string sPrefix = new string(' ', level * 4);
                string sPrefix2 = new string(' ', (level+1) * 4);
                errors.Add(sPrefix + ex.Message);
                // This splits the current level's own stack trace; a null StackTrace yields no
                // lines.
                string[] stackLines = (ex.StackTrace ?? string.Empty).Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in stackLines) {
                    string str = line.TrimStart();
                    if (!str.StartsWith("at System.")) {
                        errors.Add(sPrefix2 + str);
                    }
                }
                level++;
            }
            return errors;
        }
    }

}
