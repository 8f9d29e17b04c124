/*
 * Lists reading outcomes and phases; _undefined is first, so it is the default zero value.
 */
namespace LogReading
{
    public enum ReadingState
    {
        _undefined,
        Success,
        InProgress,
        Aborting,
        Aborted,
        Error,
        NoData,
    }
}
