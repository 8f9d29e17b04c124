/*
 * Holds one immutable condition of the tree design: a base condition, whether it is inverted, and
 * up to five optional specific values. The static Needs helpers tell which base conditions use
 * which specific value. Equals compares every field, and comparing the inverted flag is optional.
 */
using Misc.Intellispec;

namespace TreeDesignHandling
{
    /// <summary>
    /// Base of the tree design's condition nodes: which conditions need a value of their own
    /// (a specific inspection, image type, application type, camera type or scalar sensor type).
    /// </summary>
    public abstract class ConditionBase
    {
        /// <summary>The condition denies rather than allows.</summary>
        public readonly bool _Inverted;
        /// <summary>
        /// The specific fields are nullable, and the constructor stores them as given without
        /// checking them against the base condition.
        /// </summary>
        public readonly CanAddInspectionTo _BaseCondition;
        public readonly InspectionClassType? _SpecificInspection;
        public readonly CameraImageType? _SpecificImageType;
        public readonly ApplicationType? _SpecificApplicationType;
        /// <summary>
        /// Camera types and scalar sensor types share the SensorTypes enum but are kept in separate
        /// fields, so in Equals a camera type never matches a scalar sensor type.
        /// </summary>
        public readonly SensorTypes? _SpecificCameraType;
        public readonly SensorTypes? _SpecificScalarSensorType;

        protected ConditionBase(bool inverted, CanAddInspectionTo baseCondition,
                                InspectionClassType? specificInspection_, CameraImageType? specificImageType_,
                                ApplicationType? specificApplicationType_, SensorTypes? specificCameraType_,
                                SensorTypes? specificScalarSensorType_)
        {
            _Inverted = inverted;
            _BaseCondition = baseCondition;
            _SpecificInspection = specificInspection_;
            _SpecificImageType = specificImageType_;
            _SpecificApplicationType = specificApplicationType_;
            _SpecificCameraType = specificCameraType_;
            _SpecificScalarSensorType = specificScalarSensorType_;
        }

        /// <summary>
        /// Copies every field of src, including the inverted flag.
        /// </summary>
        protected ConditionBase(ConditionBase src)
            : this(src._Inverted, src._BaseCondition, src._SpecificInspection, src._SpecificImageType,
                   src._SpecificApplicationType, src._SpecificCameraType, src._SpecificScalarSensorType)
        { }

        /// <summary>The same condition (and, with checkInverted, the same allowing or denying).</summary>
        public bool Equals(ConditionBase other, bool checkInverted)
        {
            // The nullable fields use lifted equality: two nulls are equal, and null against a
            // value is not. With checkInverted false, an allowing condition and a denying
            // condition on the same region count as equal. A null other is never equal.
            return other != null
                && (!checkInverted || _Inverted == other._Inverted)
                && _BaseCondition == other._BaseCondition
                && _SpecificInspection == other._SpecificInspection
                && _SpecificImageType == other._SpecificImageType
                && _SpecificApplicationType == other._SpecificApplicationType
                && _SpecificCameraType == other._SpecificCameraType
                && _SpecificScalarSensorType == other._SpecificScalarSensorType;
        }
        public static bool NeedsSpecificInspection(CanAddInspectionTo condition)
        {
            // Both the region condition and the fixture generator condition name an inspection, so
            // both need _SpecificInspection.
            return condition == CanAddInspectionTo.SpecificRegion || condition == CanAddInspectionTo.SpecificFixtureGenerator;
        }

        /// <summary>
        /// Each of these needs its value only for its own specific kind, and every other base
        /// condition needs none of them.
        /// </summary>
        public static bool NeedsSpecificImageType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificImageType; }
        public static bool NeedsSpecificApplicationType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificApplicationType; }
        public static bool NeedsSpecificCameraType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificCameraType; }
        public static bool NeedsSpecificScalarSensorType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificScalarSensorType; }
    }
}
