/*
 * Maps each NumberTestLanguage value to the culture whose number formatting it uses; any value not
 * listed falls back to en-US.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Misc.GUI
{
    /// <summary>
    /// Maps number test languages to the cultures used for number formatting.
    /// </summary>
    public static class NumberTestLanguageHelper
    {
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "Misc.GUI.NumberTestLanguageHelper.GetCulture(Misc.GUI.NumberTestLanguage)", Justification = "False positive: bug in CA seen as of 2016.11.15")]
        public static CultureInfo GetCulture(NumberTestLanguage ntl)
        {
            switch (ntl)
            {
                case NumberTestLanguage.German:
                    return CultureInfo.GetCultureInfo("de-DE");
                case NumberTestLanguage.Pashto:
                    return CultureInfo.GetCultureInfo("ps-AF");
                // Unlike the other cases, which return cached read-only cultures, this builds a
                // new writable CultureInfo on every call so that DigitSubstitution can be set;
                // useUserOverride lets the current user's settings apply.
                case NumberTestLanguage.Malayalam:
                    // Malayalam (India), with native digit substitution.
                    return new CultureInfo("ml-IN", useUserOverride: true) { NumberFormat = { DigitSubstitution = DigitShapes.NativeNational } };
                case NumberTestLanguage.English:
                default:
                    return CultureInfo.GetCultureInfo("en-US");
            }
        }
    }
}
