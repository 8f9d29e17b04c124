namespace TreeDesignHandling
{
    /// <summary>
    /// Base of the tree design's condition nodes: which conditions need a value of their own
    /// (a specific inspection, image type, application type, camera type or scalar sensor type).
    /// </summary>
    public abstract class ConditionBase
    {
        public static bool NeedsSpecificInspection(CanAddInspectionTo condition)
        {
            return condition == CanAddInspectionTo.SpecificRegion || condition == CanAddInspectionTo.SpecificFixtureGenerator;
        }

        public static bool NeedsSpecificImageType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificImageType; }
        public static bool NeedsSpecificApplicationType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificApplicationType; }
        public static bool NeedsSpecificCameraType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificCameraType; }
        public static bool NeedsSpecificScalarSensorType(CanAddInspectionTo condition) { return condition == CanAddInspectionTo.SpecificScalarSensorType; }
    }
}
