namespace Misc.Math
{
    public static class DecimalHelper
    {
        /// <summary>The value without trailing zeros in its scale (1.500m becomes 1.5m).</summary>
        public static decimal Normalize(decimal value)
        {
            return value / 1.000000000000000000000000000000000m;
        }
    }
}
