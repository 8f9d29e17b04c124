/*
 * Wraps a SIMProcessingModeType value in a read-only struct that converts to and from the enum and
 * int, and parses text as either a number or an enum name. Parse delegates to TryParse, which
 * falls back to Average when neither form matches.
 */
using Misc;
using System;
using System.Linq;
using Misc.Enumerations;

namespace LaneConfigurationLib
{
    /// <summary>
    /// Structure that wraps SIMProcessingModeType
    /// </summary>
    public struct SIMProcessingMode
    {
        #region Properties

        /// <summary>
        /// Readonly, so a value never changes after construction; default(SIMProcessingMode) holds
        /// the enum value 0.
        /// </summary>
        public readonly SIMProcessingModeType Mode;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mode"></param>
        public SIMProcessingMode(SIMProcessingModeType mode)
        {
            this.Mode = mode;
        }

        #endregion

        #region Operators

        /// <summary>
        /// To int
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static implicit operator int(SIMProcessingMode mode)
        {
            return (int)mode.Mode;
        }

        /// <summary>
        /// Explicit because the cast is unchecked: any int, such as 99, yields a mode even if no
        /// enum member has that value.
        /// </summary>
        public static  explicit  operator SIMProcessingMode(int mode)
        {
            return new SIMProcessingMode((SIMProcessingModeType)mode);
        }

        public static implicit operator SIMProcessingModeType(SIMProcessingMode mode)
        {
            return mode.Mode;
        }

        public static implicit operator SIMProcessingMode(SIMProcessingModeType mode)
        {
            return new SIMProcessingMode(mode);
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Mode.ToString();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// parse int or enum
        /// </summary>
        /// <param name="s"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static bool TryParse(string s, out SIMProcessingMode mode)
        {
            // try as int
            int i;
            // Numeric text is tried first and cast unchecked, so "2" becomes enum value 2 without
            // a check that the value is defined.
            if (int.TryParse(s, out i))
            {
                mode = new SIMProcessingMode((SIMProcessingModeType)i);
                return true;
            }

            // try as Enum
            SIMProcessingModeType m;
            if (EnumHelper.TryParse(s, out m))
            {
                mode = new SIMProcessingMode(m);
                return true;
            }

            // return as average
            mode = new SIMProcessingMode(SIMProcessingModeType.Average);
            return false;
        }

        /// <summary>
        /// parser
        /// </summary>
        /// <param name="s"></param>
        /// <param name="throwOnFail"></param>
        /// <returns></returns>
        public static SIMProcessingMode Parse(string s, bool throwOnFail)
        {
            SIMProcessingMode mode;
            bool parsed = TryParse(s, out mode);
            // For example, Parse("xyz", false) returns Average, while Parse("xyz", true) throws a
            // FormatException naming the input.
            if (!parsed && throwOnFail)
            {
                throw new FormatException(string.Format("Unable to parse '{0}' as {1}", s, typeof(SIMProcessingMode)));
            }

            return mode;
        }

        #endregion
    }
}
