namespace LogReading
{
    /// <summary>
    /// How much the reader shows: what the user needs, or everything the log holds.
    /// </summary>
    public enum DetailsLevel
    {
        User = 1,
        Debug = 2,
    }
}
