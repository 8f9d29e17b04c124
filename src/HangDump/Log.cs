/*
 * Static file logger. Each WriteLine opens the log file in append mode, writes one line prefixed
 * with the local time, and raises the static Echo event with the same text. Initialize sets the
 * path, creates its directory if missing and writes a first line; calls made before Initialize go
 * to the default path held in s_sLogFilePath. WriteException sends an exception's flattened lines
 * through WriteLine one at a time.
 */
using System;
using System.IO;

namespace HangDump
{
    class Log
    {
        /// <summary>
        /// Add one line of text to log.
        /// </summary>
        /// <param name="s"></param>
        public static void WriteLine(string s)
        {
            DateTime   d = DateTime.Now;
            // The "s" format gives "yyyy-MM-ddTHH:mm:ss", and replacing T yields a prefix such as
            // "[yyyy-MM-dd HH:mm:ss] ".
            string      sDate = "[" + d.ToString("s").Replace('T',' ') + "] ";
            using(StreamWriter sw = new StreamWriter(s_sLogFilePath, true))
            {
                string sFullLine = sDate+s;
                sw.WriteLine(sFullLine);
                if (null != Echo)
                {
                    // The event is raised while the file is still open, with a null sender because
                    // the class is static.
                    Echo(null, new EchoArgs(sFullLine));
                }
            }
        }

        public static string FileName
        {
            get
            {
                return s_sLogFilePath;
            }
        }

        public static void WriteException(Exception ex)
        {
            ExceptionHelper.DumpFullInfo(ex, (sLine) =>
            {
                WriteLine(sLine);
            });
        }

        static string s_sLogFilePath = @"C:\Selmerix\Logs\CreateHangDump.log";

        /// <summary>
        /// Initialize static logging methods.
        /// </summary>
        /// <param name="sLogFilePath"></param>
        public static void Initialize(string sLogFilePath)
        {
            s_sLogFilePath = sLogFilePath;
            string sLogDir = Path.GetDirectoryName(sLogFilePath);
            if (!Directory.Exists(sLogDir))
            {
                Directory.CreateDirectory(sLogDir);
            }

            WriteLine("Logging started");
        }

        public class EchoArgs : EventArgs
        {
            public readonly string  Line;
            public EchoArgs(string line)
            {
                Line = line;
            }
        }
        public static event EventHandler<EchoArgs> Echo = null;
    }
}
