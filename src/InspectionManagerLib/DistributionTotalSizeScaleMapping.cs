/*
 * Reuses the edges-allowed curve and conversions unchanged, differing only in the tag ToString
 * returns.
 */
namespace InspectionManagerLib
{
    public class DistributionTotalSizeScaleMapping : ContrastEdgesAllowedScaleMapping
    {
        public override string ToString()
        {
            return "[DistributionTotalSize]";
        }
    }
}
