namespace FormatPatterns
{
    /// <summary>
    /// The date/time formats FormatPatterns finds per culture; the attribute holds the en-US form
    /// that is matched against a culture without an entry of its own.
    /// </summary>
    public enum DateTimeFormatTemplate
    {
        [FormatPatternTemplate("MM/dd/yy HH:mm:ss")]
        ShortDate_LongTime,
        [FormatPatternTemplate("M/d HH:mm")]
        ExtraShortDate_ShortTime,

        [FormatPatternTemplate("MM/dd/yy HH:mm:ss")]
        ShortDateTime = ShortDate_LongTime,
        [FormatPatternTemplate("MM/dd/yy HH:mm:ss")]
        DefaultDateAndTime = ShortDate_LongTime,
    }
}
