/*
 * Chooses whether weekdays are shown in full or as three letters.
 */
namespace LogReading
{
    public enum WeekdayDisplayMode { Full, ThreeLetter }
}
