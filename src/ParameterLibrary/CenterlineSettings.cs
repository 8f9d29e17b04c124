using PSerialization.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    // The hidden settings of a centerline registration that are kept with the part program (as
    // CL_RefineCenterline is) but not shown in the grid.

    /// <summary>The angle change (degrees) below which the centerline refinement stops.</summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class CL_AngleChangeThreshold
    {
        [PSerializable, PSerializedAs("AngleChangeThreshold")]
        public double _Value { get; set; }

        public CL_AngleChangeThreshold() { _Value = 0.1; }
        public CL_AngleChangeThreshold(CL_AngleChangeThreshold src) { _Value = src._Value; }
    }

    /// <summary>The most refinement passes of the centerline (older part programs).</summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class CL_MaxIterations
    {
        [PSerializable, PSerializedAs("MaxIterations")]
        public int _Value { get; set; }

        public CL_MaxIterations() { _Value = 0; }
        public CL_MaxIterations(CL_MaxIterations src) { _Value = src._Value; }
    }

    /// <summary>The factor the region is corrected by on each refinement pass.</summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class CL_RegionCorrectionFactor
    {
        [PSerializable, PSerializedAs("RegionCorrectionFactor")]
        public double _Value { get; set; }

        public CL_RegionCorrectionFactor() { _Value = 1.0; }
        public CL_RegionCorrectionFactor(CL_RegionCorrectionFactor src) { _Value = src._Value; }
    }

    /// <summary>The learned nominal centerline angle (degrees); -360 until one is learned.</summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class CL_NominalOrientation
    {
        [PSerializable, PSerializedAs("NominalOrientation")]
        public double _Value { get; set; }

        public CL_NominalOrientation() { _Value = -360; }
        public CL_NominalOrientation(CL_NominalOrientation src) { _Value = src._Value; }
    }
}
