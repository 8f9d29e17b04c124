namespace LogReading
{
    /// <summary>
    /// Whether the rows a filter lets through show only what their level allows (Filtered), or
    /// all their details (All).
    /// </summary>
    public enum DetailsShown
    {
        Filtered,
        All,
    }
}
