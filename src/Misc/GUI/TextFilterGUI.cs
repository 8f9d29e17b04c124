using System;
using System.Text;
using System.Windows.Forms;
using Selmerix.Localization;
using Misc.Diagnostics;
using Misc.Text;

namespace Misc.GUI
{
    // <summary>
    // This class serves as the base class for all text filter classes.
    // </summary>
    // See also: 
    //  NormalTextBox, TextFilter
    public abstract class TextFilter
    {
        /// <summary>
        /// Copies the text that survives filtering into sbOut and returns true when any input had
        /// to be dropped.
        /// </summary>
        public abstract bool RemoveDisallowedPartsFromText(string sIn, StringBuilder sbOut);
        /// <summary>
        /// Rewrites finished input into its normal form in sbOut; the returned flag reports whether
        /// a zero was inserted.
        /// </summary>
        public abstract bool NormalizeInputText(string sIn, StringBuilder sbOut);
    }


    /// <summary>
    /// Maps a numeric CLR type to the span of values it can hold, as decimal or as double.
    /// </summary>
    public static class BasicNumberStyleHelper
    {
        /// <summary>
        /// float and any unmapped type fall back to the full decimal span, since float's limits do
        /// not fit in a decimal.
        /// </summary>
        public static void GetRange(System.Type tNumber, out decimal minValue, out decimal maxValue)
        {
            if (tNumber == typeof(sbyte))
            {
                minValue = (decimal)sbyte.MinValue;
                maxValue = (decimal)sbyte.MaxValue;
            }
            else if (tNumber == typeof(byte))
            {
                minValue = (decimal)byte.MinValue;
                maxValue = (decimal)byte.MaxValue;
            }
            else if (tNumber == typeof(short))
            {
                minValue = (decimal)short.MinValue;
                maxValue = (decimal)short.MaxValue;
            }
            else if (tNumber == typeof(ushort))
            {
                minValue = (decimal)ushort.MinValue;
                maxValue = (decimal)ushort.MaxValue;
            }
            else if (tNumber == typeof(int))
            {
                minValue = (decimal)int.MinValue;
                maxValue = (decimal)int.MaxValue;
            }
            else if (tNumber == typeof(uint))
            {
                minValue = (decimal)uint.MinValue;
                maxValue = (decimal)uint.MaxValue;
            }
            else if (tNumber == typeof(long))
            {
                minValue = (decimal)long.MinValue;
                maxValue = (decimal)long.MaxValue;
            }
            else if (tNumber == typeof(ulong))
            {
                minValue = (decimal)ulong.MinValue;
                maxValue = (decimal)ulong.MaxValue;
            }
            else if (tNumber == typeof(decimal))
            {
                minValue = decimal.MinValue;
                maxValue = decimal.MaxValue;
            }
            else if (tNumber == typeof(float))
            {
                minValue = decimal.MinValue;
                maxValue = decimal.MaxValue;
            }
            else
            {
                minValue = decimal.MinValue;
                maxValue = decimal.MaxValue;
            }
        }

        /// <summary>
        /// Types not listed here, including double itself, get the full double span.
        /// </summary>
        public static void GetRange(System.Type tNumber, out double minValue, out double maxValue)
        {
            if (tNumber == typeof(sbyte))
            {
                minValue = (double)sbyte.MinValue;
                maxValue = (double)sbyte.MaxValue;
            }
            else if (tNumber == typeof(byte))
            {
                minValue = (double)byte.MinValue;
                maxValue = (double)byte.MaxValue;
            }
            else if (tNumber == typeof(short))
            {
                minValue = (double)short.MinValue;
                maxValue = (double)short.MaxValue;
            }
            else if (tNumber == typeof(ushort))
            {
                minValue = (double)ushort.MinValue;
                maxValue = (double)ushort.MaxValue;
            }
            else if (tNumber == typeof(int))
            {
                minValue = (double)int.MinValue;
                maxValue = (double)int.MaxValue;
            }
            else if (tNumber == typeof(uint))
            {
                minValue = (double)uint.MinValue;
                maxValue = (double)uint.MaxValue;
            }
            else if (tNumber == typeof(long))
            {
                minValue = (double)long.MinValue;
                maxValue = (double)long.MaxValue;
            }
            else if (tNumber == typeof(ulong))
            {
                minValue = (double)ulong.MinValue;
                maxValue = (double)ulong.MaxValue;
            }
            else if (tNumber == typeof(decimal))
            {
                // The decimal-to-double conversion is guarded; on any failure the full double span
                // is used instead.
                try
                {
                    minValue = (double)decimal.MinValue;
                    maxValue = (double)decimal.MaxValue;
                }
                catch
                {
                    minValue = double.MinValue;
                    maxValue = double.MaxValue;
                }
            }
            else if (tNumber == typeof(float))
            {
                minValue = (double)float.MinValue;
                maxValue = (double)float.MaxValue;
            }
            else
            {
                minValue = double.MinValue;
                maxValue = double.MaxValue;
            }
        }


        // <summary>
        // Determines if the bns flags specifies a ranged number style,
        //  i.e. a list of numbers and ranges such as "1-3,5".
        // </summary>
        public static bool IsRanged(BasicNumberStyle bns)
        {
            // Only UnsignedIntegerRange counts as ranged, so ranged input is neither signed nor
            // floating point.
            return (bns == BasicNumberStyle.UnsignedIntegerRange);
        }


        // <summary>
        // Determines if the bns flags have the "signed" flag.
        // </summary>
        public static bool IsSigned(BasicNumberStyle bns)
        {
            // These helpers compare against single enum values and do not test bits, so a combined
            // value matches none of them.
            return (bns == BasicNumberStyle.SignedInteger)
                || (bns == BasicNumberStyle.FloatingPoint);
        }


        // <summary>
        // Determines if the bns flags have the "unsigned" flag.
        // </summary>
        public static bool IsUnsigned(BasicNumberStyle bns)
        {
            return (bns == BasicNumberStyle.UnsignedInteger)
                || (bns == BasicNumberStyle.UnsignedFloatingPoint);
        }


        // <summary>
        // Determines if the bns flags specifies floating point values.
        // If TRUE, the bns does not specify an integral number type.
        // </summary>
        public static bool HasFloatingPoint(BasicNumberStyle bns)
        {
            return (bns == BasicNumberStyle.FloatingPoint)
                || (bns == BasicNumberStyle.UnsignedFloatingPoint);
        }

        // <summary>
        // Returns a LocalizableMsg object that describes the input requirement
        //  of the specified number style.
        // </summary>
        // For example: "Text must be a non-negative floating point number."
        public static LocalizableMsg GetMsg_TextMustBeNumberOfType(BasicNumberStyle bns)
        {
            // Any style without a case here, such as the ranged style, falls through to the
            // generic parse error message.
            switch (bns)
            {
                case BasicNumberStyle.UnsignedInteger:
                    return Msg.S(Str.Text_must_be_a_non_minus_negative_integer_number_.Dflt);
                case BasicNumberStyle.SignedInteger:
                    return Msg.S(Str.Text_must_be_an_integer_number_.Dflt);
                case BasicNumberStyle.FloatingPoint:
                    return Msg.S(Str.Text_must_be_a_floating_point_number_.Dflt);
                case BasicNumberStyle.UnsignedFloatingPoint:
                    return Msg.S(Str.Text_must_be_a_non_minus_negative_floating_point_number_.Dflt);
            }
            return Msg.F(Str.Parse_Error.Dflt);
        }

        // <summary>
        // A design-time alternative to GetMsg_TextMustBeNumberOfType that returns
        //  the non-translated string literal from the string table so  it may be
        //  pasted as a literal in the property grid.
        // </summary>
        public static string GetDesignTimeLiteral_TextMustBeNumberOfType(BasicNumberStyle bns)
        {
            // Outside the designer this throws, so runtime code must use
            // GetMsg_TextMustBeNumberOfType.
            if (!RuntimeUtils.IsDesignTime())
                throw new InvalidOperationException("Calling the method is only allowed during design time.");

            switch (bns)
            {

                case BasicNumberStyle.UnsignedInteger:
                    return "Text must be a non-negative integer number.";
                case BasicNumberStyle.SignedInteger:
                    return "Text must be an integer number.";
                case BasicNumberStyle.FloatingPoint:
                    return "Text must be a floating point number.";
                case BasicNumberStyle.UnsignedFloatingPoint:
                    return "Text must be a non-negative floating point number.";
            }
            return "Parse Error";
        }
    } // end static BasicNumberStyleHelper object


    // <summary>
    // This class can be set to NormalTextBox's TextFilter property in order
    //  to allow a NormalTextBox instance act as a number source.
    // The numbers can be signed or unsigned; integers or floating point.
    // A ranged style accepts a list of numbers and ranges such as "1-3,5".
    // Digits, signs and separators follow the selected language.
    // </summary>
    public class NumberTextFilter : TextFilter
    {
        BasicNumberStyle m_numberStyle;
        /// <summary>
        /// Read again on every access, so a change of interface language applies on the next filter
        /// call.
        /// </summary>
        System.Globalization.NumberFormatInfo _NumberFormatInfo
        {
            get
            {
                return LanguageHelper.GetSelectedLanguage().NumberFormat;
            }
        }

        // <summary>
        // Defines a property to get/set the number style that defines this NumberTextFilter.
        // </summary>
        public BasicNumberStyle _NumberStyle
        {
            get { return m_numberStyle; }
            set { m_numberStyle = value; }
        }


        public NumberTextFilter(BasicNumberStyle bns)
        {
            m_numberStyle = bns;
        }

        void AppendZero(System.Globalization.NumberFormatInfo nf, StringBuilder sb)
        {
            // With digit substitution active, the first native digit stands for zero instead of
            // the ASCII form.
            if (nf.DigitSubstitution != System.Globalization.DigitShapes.None)
                sb.Append(nf.NativeDigits[0]);
            else
                sb.Append(0.ToString(nf));
        }

        // <summary>
        // Trims leading zeros and spaces; an empty or all-zero text becomes "0",
        //  and a leading decimal point gets a zero in front of it.
        // Returns true if a zero was added.
        // </summary>
        public override bool NormalizeInputText(string sIn, StringBuilder sbOut)
        {
            // Called when the user finishes editing a string;
            // Called when the user activates with Enter key, or blurs the edit box.

            // Make sure we generate the same Culture-Specific string tokens as used by FilterText.
            bool bAddedTrailingZero = false;
            System.Globalization.NumberFormatInfo nf = LanguageHelper.GetSelectedLanguage().NumberFormat;
            string sZero = 0.ToString(nf);
            // Only NativeNational swaps in the native zero, while AppendZero swaps for any
            // substitution other than None; the two can differ under Context.
            if (nf.DigitSubstitution == System.Globalization.DigitShapes.NativeNational)
                sZero = nf.NativeDigits[0];
            string sDecimalPoint = nf.NumberDecimalSeparator;

            int iLeadingSpacesChars = 0;
            int j;
            // Counts leading zeros and spaces in chars; a multi-char zero token adds its full
            // length.
            for (int i = 0; i < sIn.Length; i++)
            {
                // Existing Char
                char ch = sIn[i];

                bool bIsZeroUsingInvariantFmt = false;
                if (ch == sZero[0])
                {
                    // We may have a situation when the native digit has > 1 chars mapped to one character.
                    bIsZeroUsingInvariantFmt = true;
                    // This compare reads sIn[i + j] without a bounds check, so a multi-char zero
                    // token cut short at the end of the input would read past it.
                    for (j = 0; j < sZero.Length; j++)
                    {
                        if (sIn[i + j] != sZero[j])
                            bIsZeroUsingInvariantFmt = false;
                    }
                }

                if (bIsZeroUsingInvariantFmt)
                {
                    int iNext = i + sZero.Length;
                    // In a ranged style a zero right before a dash or comma is a number; keep it.
                    if (BasicNumberStyleHelper.IsRanged(m_numberStyle) && iNext < sIn.Length
                        && (sIn[iNext] == '-' || sIn[iNext] == ','))
                        break;
                    iLeadingSpacesChars += sZero.Length; // currentCh.Length
                }
                else if (ch == ' ')
                    iLeadingSpacesChars++;
                else
                    break; // Normalizing a string: we found a non-space; stop trimming off leading zeros.
            }

            // input is all zeros and/or spaces
            if (iLeadingSpacesChars == sIn.Length)
            {
                AppendZero(nf, sbOut);
                bAddedTrailingZero = true;
            }
            else
            {
                // Edit has something like "   0234.23"
                if (BasicNumberStyleHelper.HasFloatingPoint(m_numberStyle))
                {
                    // if we're doing a floating point, then we might need to put a
                    // zero in front of the decimal character.
                    // i.e.    .2 --> 0.2 ; -.2 --> -0.2
                    string ns = nf.NegativeSign;
                    // The minus sign is matched char by char right after the trimmed prefix. For
                    // example, "  -.5" leads to "-" being copied out before the zero goes in.
                    bool bSaveGotNS = true;
                    for (int i = 0; i < ns.Length; i++)
                    {
                        int iOffset = iLeadingSpacesChars + i;
                        if (iOffset >= sIn.Length || sIn[iOffset] != ns[i])
                        {
                            bSaveGotNS = false;
                            break;
                        }
                    }
                    if (bSaveGotNS)
                    {
                        sbOut.Append(ns);
                        iLeadingSpacesChars += ns.Length;
                    }

                    // A decimal point right after the optional sign gets a zero in front, so "-.2"
                    // becomes "-0.2". Integer styles skip this and pass ".2" through as is.
                    if (iLeadingSpacesChars < sIn.Length
                      && Misc.Text.Strings.SubstringBeginsWith(sIn, iLeadingSpacesChars, sDecimalPoint))
                    {
                        AppendZero(nf, sbOut);
                        bAddedTrailingZero = true;
                    }
                }

                // The sign, if present, was already appended and skipped, so it is not copied
                // twice.
                sbOut.Append(sIn.Substring(iLeadingSpacesChars));
            }

            return bAddedTrailingZero;
        }

        // Copies the input chars into the output, but skips the characters
        //  that are not allowed by the number style.
        // Returns true if any character was skipped.
        // A negative sign is only allowed in front of the number, and only if the
        //  selected language puts the negative sign in front.
        // A ranged number allows one "-" between two numbers and "," between ranges.
        public override bool RemoveDisallowedPartsFromText(string sIn, StringBuilder sbOut)
        {
            bool bGotDecimalPoint = false;
            bool bGotNegSign = false;
            bool bGotDigit = false;
            bool bStringIsValid = true;

            System.Globalization.NumberFormatInfo nf = _NumberFormatInfo;
            bool bHasFloatingPoint = BasicNumberStyleHelper.HasFloatingPoint(m_numberStyle);
            bool bIsSigned = BasicNumberStyleHelper.IsSigned(m_numberStyle);
            bool bIsRanged = BasicNumberStyleHelper.IsRanged(m_numberStyle);
            // Negative patterns 1 ("-n") and 2 ("- n") put the sign in front; under other patterns
            // a leading sign is refused.
            bool bNegSignInFront = (nf.NumberNegativePattern == 1 || nf.NumberNegativePattern == 2);

            bool bLastWasSeparator = false;
            int iCountOfRangeDashes = 0;
            for (int i = 0; i < sIn.Length; i++)
            {
                bool bIsLegalChar = false;
                bool bIsDigit = false;
                bool bIsDecimalPoint = false;
                bool bIsNegSign = false;
                bool bIsRangeDash = false;
                bool bIsListSeparator = false;

                char ch = sIn[i];
                // The original char is what gets appended; ch may be remapped to an ASCII digit
                // below only so the range test can see it.
                char charForAppend = ch;
                string s = ch.ToString();
                // In ranged mode "-" means a range dash and never a minus sign, so ranged input is
                // always non-negative.
                if (bIsRanged)
                {
                    if (s == "-")
                        bIsRangeDash = true;
                    if (s == ",")
                        bIsListSeparator = true;
                }
                else
                    if (s == nf.NegativeSign)
                        bIsNegSign = true;

                // Native digits are matched by their index in NativeDigits; index 3, for example,
                // is treated as '3'.
                if (nf.DigitSubstitution != System.Globalization.DigitShapes.None)
                {
                    int digitIndex = -1;
                    for (int j = 0; j < nf.NativeDigits.Length; j++)
                    {
                        if (s == nf.NativeDigits[j])
                        {
                            bGotDigit = true;
                            bIsDigit = true;
                            bIsLegalChar = true;
                            digitIndex = j;
                            bLastWasSeparator = false;
                            break;
                        }
                    }
                    if (digitIndex >= 0)
                        ch = (char)((int)'0' + digitIndex);
                }

                // A decimal point counts as a digit, so a minus sign after it is refused.
                if (!bIsLegalChar)
                    if (bHasFloatingPoint && (!bGotDecimalPoint && s == nf.NumberDecimalSeparator))
                    {
                        // Only one decimal point is allowed.
                        bGotDigit = true;
                        bGotDecimalPoint = true;
                        bIsDecimalPoint = true;
                        bIsLegalChar = true;
                    }

                if (!bIsLegalChar)
                    if (bIsSigned && !bGotNegSign)
                        if (bIsNegSign)
                            if (bNegSignInFront && !bGotDigit)
                            {
                                // Only one negative sign, and only in front of the digits.
                                bGotNegSign = true;
                                bIsLegalChar = true;
                            }

                // ASCII digits are accepted even when the language uses native digits.
                if (!bIsLegalChar)
                    if ('0' <= ch && ch <= '9')
                    {
                        bGotDigit = true;
                        bIsDigit = true;
                        bIsLegalChar = true;
                        // A digit clears bLastWasSeparator, so a comma may follow it.
                        bLastWasSeparator = false;
                    }

                if (!bIsLegalChar)
                    if (bIsRanged)
                        if (bIsRangeDash)
                            if (bGotDigit && !bLastWasSeparator && iCountOfRangeDashes == 0)
                            {
                                // Only one dash per range, and only after a number.
                                bIsLegalChar = true;
                                bLastWasSeparator = true;
                                iCountOfRangeDashes++;
                            }

                if (!bIsLegalChar)
                    if (bIsRanged)
                        if (bIsListSeparator)
                            if (bGotDigit && !bLastWasSeparator)
                            {
                                // A comma starts the next range.
                                bIsLegalChar = true;
                                bLastWasSeparator = true;
                                // Resetting the dash count lets the next range, like the "5-7" in
                                // "1-3,5-7", have its own dash.
                                iCountOfRangeDashes = 0;
                            }

                if (bIsLegalChar)
                {
                    if (bIsDigit || bIsDecimalPoint)
                    {
                        // Under the current rules a sign is only taken when bNegSignInFront is
                        // true, so this check never rejects anything.
                        if (bGotNegSign && !bNegSignInFront)
                            bIsLegalChar = false;
                    }
                }

                if (bIsLegalChar)
                    sbOut.Append(charForAppend);
                else
                    bStringIsValid = false;
            }

            // Returns true when anything was dropped, not when the text is valid.
            return (bStringIsValid == false);
        }
    }

}
