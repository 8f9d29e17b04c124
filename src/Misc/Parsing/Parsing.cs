using System;

// ReSharper disable InconsistentNaming

namespace Misc.Parsing
{
    /// <summary>
    /// Parses s from index first up to end as type t; on failure ndxError gives the position of the
    /// problem and details go to msgs.
    /// </summary>
    public delegate bool TryParser(string s, int first, int end, Type t, out object o, out int ndxError, Text.Message.Recorder msgs);
    /// <summary>
    /// Reads from first until one of endTokens; ndxNext tells the caller where to continue.
    /// </summary>
    public delegate bool RecognizerAndParser(string src, int first, int end, string[] endTokens, out int ndxNext,
        out object oVal);
    public delegate bool IsOfDel(string lhs, string rhs);

    /// <summary>
    /// Zero is undefined_, so an unset Operator field reads as undefined rather than Equals.
    /// </summary>
    internal enum Operator
    {
        undefined_ = 0, // this is the null value, needs the underscore
        Equals = 1,
        NotEquals,
        IsOf
    }
}
