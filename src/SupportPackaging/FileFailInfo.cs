using System;
using Ionic.Zlib;
using System.Runtime.ExceptionServices;
using System.Security;

namespace SupportPackaging
{
    public class FileFailInfo
    {
        private readonly string m_relativePath;
        private readonly string m_sExceptionMessage;
        private readonly string m_sExceptionStackTrace;

        public string _RelativePath { get { return m_relativePath;} }
        public string _ExceptionMessage { get { return m_sExceptionMessage; } }
        public string _ExceptionStackTrace { get { return m_sExceptionStackTrace; } }

        /// <summary>
        /// ex must not be null. A null Message is stored as an empty string.
        /// </summary>
        public FileFailInfo(string relativePath, Exception ex)
        {
            m_relativePath = relativePath;
            m_sExceptionMessage = ex.Message ?? "";
            m_sExceptionStackTrace = Misc.Exceptions.ExceptionTracker.getFullInfo(ex);
        }
    }
}
