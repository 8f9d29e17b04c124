/*
 * Three named choices for how time values are formatted.
 */
namespace LogReading
{
    public enum TimeFormat
    {
        User, Long, Full,
    }
}
