using System;
using Misc.Intellispec;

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

    /// <summary>What the nodes of a condition stand for: one node per value of that kind.</summary>
    public enum LeafItem { Inspection, Image, Application, Camera, Scalar }

    /// <summary>
    /// Marks a CanAddInspectionTo value whose tree nodes are one per concrete value (an inspection
    /// of _NodeType that has RequiresAttribute, if given; an image, application or sensor type).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class LeafAttribute : Attribute
    {
        public readonly LeafItem _AppliesTo;
        public readonly InspectionNodeType? _NodeType;
        public Type RequiresAttribute { get; set; }

        public LeafAttribute(LeafItem appliesTo) { _AppliesTo = appliesTo; }
        public LeafAttribute(LeafItem appliesTo, InspectionNodeType nodeType) { _AppliesTo = appliesTo; _NodeType = nodeType; }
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
        [Parent(CanAddInspectionTo.AnyCameraType), Leaf(LeafItem.Camera)] SpecificCameraType,
        [Parent(CanAddInspectionTo.ConditionRoot), Leaf(LeafItem.Scalar)] SpecificScalarSensorType,
        [Parent(CanAddInspectionTo.ConditionRoot), Leaf(LeafItem.Application)] SpecificApplicationType,
        [Parent(CanAddInspectionTo.ConditionRoot), Leaf(LeafItem.Image)] SpecificImageType,
        [Parent(CanAddInspectionTo.InspectionRoot)] AnyRegion,
        [Parent(CanAddInspectionTo.AnyRegion), Leaf(LeafItem.Inspection, InspectionNodeType.Region)] SpecificRegion,
        [Parent(CanAddInspectionTo.AnyRegion)] AnyRegistration,
        [Parent(CanAddInspectionTo.AnyRegion)] AnyOrientation,
        [Parent(CanAddInspectionTo.AnyRegion)] AnyFixtureGenerator,
        [Parent(CanAddInspectionTo.AnyFixtureGenerator), Leaf(LeafItem.Inspection, InspectionNodeType.Registration)] SpecificFixtureGenerator,
    }
}
