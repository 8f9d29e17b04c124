/*
 * Flattens an exception and its chain of inner exceptions into text lines. Each message is
 * indented four spaces deeper per nesting level, and its stack frames sit one level further in,
 * with frames starting "at System." left out. DumpFullInfo hands each resulting line to a writer
 * that the caller supplies.
 */
using System;
using System.Collections.Generic;

namespace HangDump
{
    class ExceptionHelper
    {
        public static List<string> GetFullInfo(Exception e)
        {
            return GetFullInfo(new List<string>(100), e);
        }
        public static void DumpFullInfo(Exception ex, Action<string> writeLine)
        {
            List<string> errors = GetFullInfo(ex);
            foreach (string sLine in errors)
            {
                writeLine(sLine);
            }
        }

        /// <summary>
        /// Appends to the given list and returns that same list, so a caller can gather several
        /// exceptions into one list.
        /// </summary>
        public static List<string> GetFullInfo(List<string> errors, Exception e)
        {
            int nIndent = 0;

            Exception inspect = e;
            while (null != inspect)
            {
                string sIndent = new string(' ', nIndent * 4);
                string sStackIndent = new string(' ', (nIndent + 1) * 4);

                errors.Add(sIndent + inspect.Message);
                // A null stack trace, as on an exception that was never thrown, yields no frames;
                // splitting on both CR and LF with empty entries removed handles CRLF line
                // endings.
                string[] lines = (inspect.StackTrace ?? "").Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sLine in lines)
                {
                    string sTrimmed = sLine.TrimStart();

                    if (sTrimmed.StartsWith("at System."))
                    {
                        // Skip these frames.
                        continue;
                    }
                    errors.Add(sStackIndent + sTrimmed);
                }

                inspect = inspect.InnerException;
                ++nIndent;
            }

            return errors;
        }
    }
}
