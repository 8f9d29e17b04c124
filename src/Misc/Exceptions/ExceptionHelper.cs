/*
 * Turns an exception and its chain of inner exceptions into text: one string, indented entries in
 * a message list, or indented lines that include stack frames. Each method follows InnerException
 * from the outermost exception inward until it reaches null, so depth in the output follows
 * nesting depth.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;

namespace Misc.Exceptions
{
    public static class ExceptionHelper
    {
        public static string getMessageTrace(Exception e)
        {
            string retVal = "";
            // Every message, the last included, ends with CRLF; e must not be null because
            // e.Message is read first.
            retVal += e.Message + "\r\n";
            for (Exception inner = e.InnerException;
                inner != null; inner = inner.InnerException)
            {
                retVal += inner.Message + "\r\n";
            }
            return retVal;
        }

        public static void addMessageTrace(
            int indentLevel, Msg.MsgList msgs, Exception e)
        {
            msgs.add(indentLevel, (Msg)Msg.L("@{0}", e.Message));
            for (Exception inner = e.InnerException;
                inner != null; inner = inner.InnerException)
            {
                // Each inner exception sits one level deeper than its parent, so in a chain
                // starting at level 2 the third message lands at level 4.
                indentLevel++;
                msgs.add(indentLevel, (Msg)Msg.L("@{0}", inner.Message));
            }
        }

        public static List<string> GetFullInfo(Exception e)
        {
            // The list starts with room for 100 lines and still grows past that.
            return GetFullInfo(new List<string>(100), e);
        }
        public static void DumpFullInfo(Exception ex, Action<string> writeLine)
        {
            var info = GetFullInfo(ex);
            foreach (var line in info)
            {
                writeLine(line);
            }
        }

        public static List<string> GetFullInfo(List<string> errors, Exception e)
        {
            int level = 0;
            var tmp = e;
            while (tmp != null)
            {
                // Messages are indented four spaces per nesting level and their frames four more,
                // so a first inner exception gets 4 spaces and its frames 8.
                var indent = new string(' ', (level + 0) * 4);
                var indent2 = new string(' ', (level + 1) * 4);

                errors.Add(indent + tmp.Message ?? "(null)");

                if (tmp.StackTrace != null)
                {
                    // Splitting on both CR and LF with empty entries removed keeps CRLF line ends
                    // from producing blank lines.
                    var ResetSystemStackTrace = tmp.StackTrace.Split(
                        new[] { '\r', '\n' },
                        StringSplitOptions.RemoveEmptyEntries);

                    foreach (var traceLine in ResetSystemStackTrace)
                    {
                        var trimLine = traceLine.TrimStart();
                        // Frames from System namespaces are dropped; the remaining frames are kept
                        // with leading whitespace trimmed.
                        if (!trimLine.StartsWith("at System."))
                        {
                            errors.Add(indent2 + trimLine);
                        }
                    }
                }
                tmp = tmp.InnerException;
                level++;
            }
            return errors;
        }
    }
}
