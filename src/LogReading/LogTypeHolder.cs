/*
 * Wraps Log.LogType values in objects. The static constructor builds one shared holder per enum
 * value, and For returns it by the enum's integer value. The IHasCachedMsg members do nothing,
 * because ToString uses the enum name directly.
 */
using System;
using Logging;
using Selmerix.Localization;

namespace LogReading
{
    public class LogTypeHolder : IHasCachedMsg
    {
        readonly Log.LogType m_logType;
        private LogTypeHolder(Log.LogType logType)
        {
            m_logType = logType;
        }
        public Log.LogType _LogType
        {
            get
            {
                return m_logType;
            }
        }
        static LogTypeHolder()
        {
            // The array is sized by the count of enum values and indexed by each value's integer.
            // This only works if the values run from 0 to count minus 1 without gaps; otherwise
            // the lookup throws IndexOutOfRangeException.
            s_holders = new LogTypeHolder[Enum.GetValues(typeof(Log.LogType)).Length];
            foreach (Log.LogType log in Enum.GetValues(typeof(Log.LogType)))
                s_holders[(int)log] = new LogTypeHolder(log);
        }
        public static LogTypeHolder For(Log.LogType logType)
        {
            return s_holders[(int)logType];
        }
        public override string ToString()
        {
            return m_logType.ToString();
        }
        public static implicit operator Log.LogType(LogTypeHolder src)
        {
            return src.m_logType;
        }
        /// <summary>
        /// This builds a new holder instead of returning the shared one from For, so the two are
        /// different references.
        /// </summary>
        public static explicit operator LogTypeHolder(Log.LogType src)
        {
            return new LogTypeHolder(src);
        }
        static readonly LogTypeHolder[] s_holders;

        #region IHasCachedMsg Members

        /// <summary>
        /// There is no cached text to rebuild.
        /// </summary>
        public void RecreateText(Msg.Mode mode)
        {
        }

        public void EnsureText(Msg.Mode mode)
        {
        }

        #endregion
    }
}
