namespace LimitsLib.Constraints
{
    /// <summary>
    /// A set of intervals. The grid shows an interval's min and max as a range, but not those of a
    /// set of intervals.
    /// </summary>
    public interface IIntervalSet
    {
    }
}
