/*
 * Writes timestamped lines to a single fixed log file, always appending. DefaultHandler passes
 * exceptions to writeException and discards anything that goes wrong while logging. Before each
 * write, ensurePath creates the log directory and clears the file's attributes, then each line is
 * written with the current time in front.
 */
using System;
using System.IO;
using Misc.Text;
using Misc.Exceptions;
using Environment;

namespace LogReading
{
    static class DefaultHandler
    {
        public static void Handle(Exception ex)
        {
            try
            {
                LogReaderLog.writeException(ex);
            }
            catch
            {
            }
        }
    }
    static class LogReaderLog
    {
        const string logPath = @"C:/Selmerix/Logs/LogReader.log";
        static void ensurePath()
        {
            string file = Path.GetFileName(logPath);
            string dir = Path.GetDirectoryName(logPath);
            // The directory is created first because StreamWriter does not create missing
            // directories.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // Setting the attributes to Normal clears a read-only flag, which would otherwise stop
            // the file from being opened for append.
            if (File.Exists(logPath))
                File.SetAttributes(logPath, FileAttributes.Normal);
        }
        static void output(StreamWriter wr, string line)
        {
            wr.WriteLine(String.Format("{0} {1}", TimeAndDate.writeNormal(DateTime.Now), line));
        }
        public static void writeInternalError(string msg)
        {
            ensurePath();
            using (StreamWriter wr = new StreamWriter(logPath, true))
            {
                output(wr, msg);
            }
        }
        public static void writeException(Exception ex)
        {
            ensurePath();
            string xmsg = ExceptionTracker.getFullInfo(ex);
            // Splitting on both characters with RemoveEmptyEntries turns "a\r\nb" into two lines,
            // not three, and drops blank lines. Each remaining line gets its own timestamp.
            string[] lines = xmsg.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            StreamWriter wr = new StreamWriter(logPath, true);
            try
            {
                foreach (string line in lines)
                    output(wr, line);
            }
            finally
            {
                if (wr != null)
                    ((IDisposable)wr).Dispose();
            }
        }
    }
}
