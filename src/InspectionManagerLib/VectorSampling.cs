using System;

namespace InspectionManagerLib
{
    /// <summary>
    /// The search vectors that the inspections under a region need from it; a region samples
    /// enough for all of them (Combine).
    /// </summary>
    public class VectorSampling
    {
        public int VectorCount;
        public int VectorElementCount;

        /// <summary>A new requirement of no vectors.</summary>
        public static VectorSampling Default { get { return new VectorSampling(); } }

        /// <summary>The requirement that satisfies both (null stands for none).</summary>
        public static VectorSampling Combine(VectorSampling a, VectorSampling b)
        {
            if (a == null) return b;
            if (b == null) return a;
            return new VectorSampling
            {
                VectorCount = Math.Max(a.VectorCount, b.VectorCount),
                VectorElementCount = Math.Max(a.VectorElementCount, b.VectorElementCount),
            };
        }
    }
}
