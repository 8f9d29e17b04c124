/*
 * Keeps a serialization log that writes to the system log's path; call init first, since Main
 * stays null and LogFilePath reads the stored system log until then.
 */
using Misc.Diagnostics;

namespace PSerialization
{
    public static class SerializationLog
    {
        private static Logging.Log s_systemLog;

        public static Logging.Log Main { get; private set; }

        public static Logging.Log.LogFileName LogFilePath
        {
            get { return s_systemLog.LogPath; }
        }

        public static void init(Logging.Log systemLog)
        {
            ArgumentCheck.FailOnNullR(0, systemLog);
            s_systemLog = systemLog;
            Main = new Logging.Log("Serialization", systemLog.LogPath);
        }
    }
}
