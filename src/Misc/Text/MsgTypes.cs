using System;

namespace Misc.Text
{
    /// <summary>A set of message types (one bit a MsgType).</summary>
    [Flags]
    public enum MsgTypes
    {
        None = 0,
        Info = 1 << (int)MsgType.Info,
        Warning = 1 << (int)MsgType.Warning,
        Error = 1 << (int)MsgType.Error,
        InternalError = 1 << (int)MsgType.InternalError,
        InternalWarning = 1 << (int)MsgType.InternalWarning,
        Diagnostics = 1 << (int)MsgType.Diagnostics,
        ERROR = Error, WARNING = Warning,  // names the multi-zone part tracking uses
    }
}
