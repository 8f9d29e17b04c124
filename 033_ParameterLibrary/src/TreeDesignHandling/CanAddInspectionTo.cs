using System;

namespace TreeDesignHandling
{
    /// <summary>
    /// Names the parent condition of a CanAddInspectionTo value; a value may have several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class ParentAttribute : Attribute
    {
        public readonly CanAddInspectionTo _Parent;

        public ParentAttribute(CanAddInspectionTo parent)
        {
            _Parent = parent;
        }
    }

    /// <summary>
    /// Where in the inspection tree an inspection may be added. The values form a tree through
    /// their Parent attributes, from ConditionRoot down to the specific conditions.
    /// </summary>
    public enum CanAddInspectionTo
    {
        ConditionRoot,
        [Parent(CanAddInspectionTo.ConditionRoot)] InspectionRoot,
        [Parent(CanAddInspectionTo.ConditionRoot)] AnyCameraType,
        [Parent(CanAddInspectionTo.AnyCameraType)] SpecificCameraType,
        [Parent(CanAddInspectionTo.ConditionRoot)] SpecificScalarSensorType,
        [Parent(CanAddInspectionTo.ConditionRoot)] SpecificApplicationType,
        [Parent(CanAddInspectionTo.ConditionRoot)] SpecificImageType,
        [Parent(CanAddInspectionTo.InspectionRoot)] AnyRegion,
        [Parent(CanAddInspectionTo.AnyRegion)] SpecificRegion,
        [Parent(CanAddInspectionTo.AnyRegion)] AnyRegistration,
        [Parent(CanAddInspectionTo.AnyRegion)] AnyOrientation,
        [Parent(CanAddInspectionTo.AnyRegion)] AnyFixtureGenerator,
        [Parent(CanAddInspectionTo.AnyFixtureGenerator)] SpecificFixtureGenerator,
    }
}
