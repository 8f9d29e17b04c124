namespace Misc.MinMax
{
    ///================================================================================
    public enum MinMax { Min, Max }
}
