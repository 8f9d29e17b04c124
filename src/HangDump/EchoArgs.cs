namespace HangDump
{
    using System;

    /// <summary>
    /// Carries one output line from a process and whether it came from the error stream.
    /// </summary>
    public class EchoArgs : EventArgs
    {

        public readonly string _Line;
        public readonly bool _IsError;

        /// <param name="sLine">Line from Standard Error or Standard Output streamings of Process</param>
        /// <param name="isError">Is true if received line discoved an error, false if what was said wasn't important</param>
        public EchoArgs(string sLine, bool isError = false)
        {
            // setting string null string - caller can test for empty (couldn't test for null because process gives you empty strings as a mode of its operation
            this._Line = sLine == null ? "" : sLine;
            this._IsError = isError;
        }
    }
}
