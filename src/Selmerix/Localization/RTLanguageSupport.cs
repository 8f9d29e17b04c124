/*
 * Fills fixed-size character buffers in RT format structures with the selected language's number
 * separators, digit grouping, negative-number pattern, date and time separators, and culture name.
 * Each separator first gets a default first character. ApplyStringToArray then copies the
 * culture's value over it only when it fits. A value that does not fit adds a message to the
 * caller's errors list instead of throwing, and the default stays in place.
 */
using System.Collections.Generic;


namespace Selmerix.Localization
{
    public class RTLanguageSupport
    {
        
        /// <summary>
        /// Copies the characters of s into pArr starting at index 0 and writes no terminator. If s
        /// is longer than nSize it returns false before writing anything, so whatever the buffer
        /// already held is kept. For example, a one-character "." fits a size of 3 and returns
        /// true.
        /// </summary>
        unsafe private static bool ApplyStringToArray(string s, char* pArr, int nSize)
        {
            char[] arr = s.ToCharArray();

            if (arr.Length > nSize)
                return false;

            for (int i=0 ; i<arr.Length ; i++)
                pArr[i] = arr[i];

            return true;
        }

        /// <summary>
        /// Every overlong value adds one message to errors and processing continues. The method
        /// always returns a filled RTFormatSpecs, so callers check errors.Count to see whether any
        /// culture value was replaced by a default.
        /// </summary>
        unsafe public static RTFormatSpecs GetFormatSpecsForRT(List<string> errors)
        {
            ////////////////////////////////////
            //
            // Use this function to get the number and decimal format for RT. This function takes care of every parameter that
            // is truncated
            //
            ////////////////////////////////////

            RTNumberFormatting numberFormat = new RTNumberFormatting();

            {
                System.Globalization.CultureInfo curLang = LanguageHelper.GetSelectedLanguage();
                System.Globalization.NumberFormatInfo numbFormat = LanguageHelper.GetSelectedLanguage().NumberFormat;
                // Both pointers write straight into numberFormat's own fields. The default written
                // through them below survives only when ApplyStringToArray rejects the culture's
                // value.
                char* pDecimalSep = numberFormat.DecimalSep;
                char* pGroupSep = numberFormat.GroupSep;
                {
                    //
                    // Apply the safe default values
                    //
                    *pDecimalSep = '.';
                    *pGroupSep = ',';

                    //
                    // Now apply each number format setting
                    //
                    if (!ApplyStringToArray(numbFormat.NumberDecimalSeparator, pDecimalSep, 3))
                        errors.Add("Not enough space for decimal separator for the language " + curLang.Name + ".");

                    if (!ApplyStringToArray(numbFormat.NumberGroupSeparator, pGroupSep, 3))
                        errors.Add("Not enough space for number group separator for the language " + curLang.Name + ".");

                    // Packs the group sizes as decimal digits, with the first size in the units
                    // digit. For example, sizes {3, 2} add 3*1 + 2*10 = 23 to Grouping. A size of
                    // 10 or more would spill into the next digit.
                    int[] groupSizes = numbFormat.NumberGroupSizes;
                    int mul = 1;
                    for (int i = 0; i < groupSizes.Length; ++i)
                    {
                        numberFormat.Grouping += (uint)(groupSizes[i] * mul);
                        mul *= 10;
                    }

                    // Stores the .NET NumberNegativePattern index unchanged, cast to uint.
                    numberFormat.NegativeDisplay = (uint)numbFormat.NumberNegativePattern;
                }
            }


            // Mirrors the number block: a default first, then the culture's separator if it fits
            // in 3 characters.
            RTDateTimeFormatting dateTimeFormat = new RTDateTimeFormatting();
            {
                //
                // Get the current language as C# CultureInfo
                //

                System.Globalization.CultureInfo curLang = LanguageHelper.GetSelectedLanguage();
                System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = LanguageHelper.GetSelectedLanguage().DateTimeFormat;
                char* pTimeSep = dateTimeFormat.TimeSep;
                char* pDateSep = dateTimeFormat.DateSep;
                {
                    //
                    // Apply the safe default values
                    //
                    *pTimeSep = ':';
                    *pDateSep = '/';

                    //
                    // Now apply each date and time format setting
                    //
                    if (!ApplyStringToArray(dateTimeFormatInfo.DateSeparator, pDateSep, 3))
                        errors.Add("Not enough space for date separator for the language " + curLang.Name + ".");

                    if (!ApplyStringToArray(dateTimeFormatInfo.TimeSeparator, pTimeSep, 3))
                        errors.Add("Not enough space for time separator for the language " + curLang.Name + ".");

                }
            }

            RTFormatSpecs formatSpecs = new RTFormatSpecs();
            formatSpecs.NumberFormat = numberFormat;
            formatSpecs.DateTimeFormat = dateTimeFormat;
            // The culture name gets a 10-character limit. For example, "en-US" uses 5 of them.
            if (!ApplyStringToArray(LanguageHelper.GetSelectedLanguage().Name, formatSpecs.Language, 10))
                errors.Add("Not enough space for the language name for the language " + LanguageHelper.GetSelectedLanguage().Name + ".");

            return formatSpecs;
        }
    }
}
