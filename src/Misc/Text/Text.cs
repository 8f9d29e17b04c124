/*
 * Declares shared text types: access to a number formatter, message categories, a choice of
 * numeric types, and two callback shapes for formatting into a StringBuilder.
 */
using System.Text;
using Misc.Math;
using Message=Misc.Text.Message;

namespace Misc.Text
{
    public interface IHasNumberFormatter
    {
        INumberFormatter _NumberFormatter { get; }
    }

    public enum MsgType
    {
        /// <summary>
        /// Members are numbered from 0 in order, so Info is 0 and Error is 2.
        /// </summary>
        Info, Warning, Error, InternalError, InternalWarning, Diagnostics, DetailedErr, Support, Config, Log, Domain, FOOTNOTE,
        /// <summary>
        /// These aliases reuse existing values, so Enum.ToString on 0 may print either Info or
        /// StatusLine.
        /// </summary>
        StatusLine = Info, Error_User = Error  // names the callers use
    }

    public enum SelectableNumberType
    {
        DoubleT,
        FloatT,

        SByteT,
        Int16T,
        Int32T,
        Int64T,

        ByteT,
        UInt16T,
        UInt32T,
        UInt64T,
        /// <summary>
        /// The aliases below share values with the members above. For example, Int equals Int32T
        /// (4) and POSITIVE equals DoubleT (0), so they cannot be told apart once converted.
        /// </summary>
        DecimalT,
        // Names the callers use.
        Int = Int32T, int_32 = Int32T, SignedInteger = Int32T, IntegerPositiveNonZero = UInt32T, NaturalNumbers = UInt32T, POSITIVE = DoubleT, PSTGroup_PST = DecimalT,
    }


    /// <summary>
    /// Formatter2 adds an optional argument and a message recorder to the same callback shape.
    /// </summary>
    public delegate string Formatter(string indent, StringBuilder sb, object item);
    public delegate string Formatter2(string indent, StringBuilder sb, object item, object optional_arg, Message.Recorder msgs);
}
