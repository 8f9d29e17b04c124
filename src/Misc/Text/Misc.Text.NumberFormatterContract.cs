using System;
using Misc.Math;

namespace Misc.Text
{
	/// <summary>
	/// Provides a specific instance of numerical naming and formatting, used by an interface.
	/// </summary>
    public interface INumberFormatter
    {
        /// <summary>
        /// Display and invariant forms differ in culture; FormatString picks between them through
        /// isInvariant.
        /// </summary>
        string FormatDisplayString(object o, Type formatAsType, RoundingInfo rounding);
        string FormatInvariantString(object o, Type formatAsType, RoundingInfo rounding);

        string FormatString(object o, Type formatAsType, RoundingInfo rounding, bool isInvariant);
    }
}
