using System.Drawing;
using PSerialization.Attributes;

namespace InspectionManagerLib.Measurements
{
    /// <summary>The unique ID of the inspection a measurement takes one of its inputs from.</summary>
    public class InspectionReference
    {
        [PSerializable, PSerializedAs("Value")]
        public int _Value { get; set; }

        public InspectionReference() { }
        public InspectionReference(InspectionReference src) { _Value = src._Value; }
    }

    // The measurements that the template handling and the parameter library name; nothing in this
    // tree creates them, so they stay abstract.

    /// <summary>Distance between the results of two extractions.</summary>
    public abstract class Distance : DimensionBase
    {
        [PSerializable, PSerializedAs("Measure1ID")]
        public InspectionReference _Measure1ID { get; set; } = new InspectionReference();
        [PSerializable, PSerializedAs("Measure2ID")]
        public InspectionReference _Measure2ID { get; set; } = new InspectionReference();

        protected Distance() { }
        protected Distance(Distance src) : base(src) { _Measure1ID = new InspectionReference(src._Measure1ID); _Measure2ID = new InspectionReference(src._Measure2ID); }
        protected Distance(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Angle between the results of two extractions.</summary>
    public abstract class Angle : DimensionBase
    {
        [PSerializable, PSerializedAs("Measure1ID")]
        public InspectionReference _Measure1ID { get; set; } = new InspectionReference();
        [PSerializable, PSerializedAs("Measure2ID")]
        public InspectionReference _Measure2ID { get; set; } = new InspectionReference();

        protected Angle() { }
        protected Angle(Angle src) : base(src) { _Measure1ID = new InspectionReference(src._Measure1ID); _Measure2ID = new InspectionReference(src._Measure2ID); }
        protected Angle(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }

    /// <summary>Closure angle.</summary>
    public abstract class ClosureAngle : DimensionBase
    {
        protected ClosureAngle() { }
        protected ClosureAngle(ClosureAngle src) : base(src) { }
        protected ClosureAngle(Size? cameraDimensions_pix_) : base(cameraDimensions_pix_) { }
    }
}
