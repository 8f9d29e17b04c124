/*
 * Two modes, Exact and MidnightOfMatchingDay, for choosing how a time skip is matched.
 */
namespace LogReading
{
    public enum TimeSkipMode { Exact, MidnightOfMatchingDay }
}
