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
        [Parent(ConditionRoot)] InspectionRoot,
        [Parent(ConditionRoot)] AnyCameraType,
        [Parent(AnyCameraType)] SpecificCameraType,
        [Parent(ConditionRoot)] SpecificScalarSensorType,
        [Parent(ConditionRoot)] SpecificApplicationType,
        [Parent(ConditionRoot)] SpecificImageType,
        [Parent(InspectionRoot)] AnyRegion,
        [Parent(AnyRegion)] SpecificRegion,
        [Parent(AnyRegion)] AnyRegistration,
        [Parent(AnyRegion)] AnyOrientation,
        [Parent(AnyRegion)] AnyFixtureGenerator,
        [Parent(AnyFixtureGenerator)] SpecificFixtureGenerator,
    }
}
