/*
 * Lists the classes of node an inspection tree can hold, each tagged with an InspectionNodeType,
 * plus an attribute that ties a field to one of these classes. Any is fixed at 0 and every later
 * member takes the number after the one before it, so inserting or reordering members shifts the
 * numbers of all that follow. The last five members carry no InspectionNodeType tag, unlike all
 * the others.
 */
namespace Misc.Intellispec
{
    /// <summary>
    /// The classes of inspection of an inspection tree (Any: whatever the class).
    /// </summary>
    public enum InspectionClassType
    {
        /// <summary>
        /// Any is tagged Root, as are CLASS_INSPECTION_TREE_BASE and Camera, so the mapping from
        /// class to node type is many to one and a node type alone does not tell which class a
        /// member is.
        /// </summary>
        [InspectionNodeType(InspectionNodeType.Root)] Any = 0,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] AbsDiff,
        [InspectionNodeType(InspectionNodeType.Registration)] BarrelFlashLocation,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] Binary,
        [InspectionNodeType(InspectionNodeType.Root)] CLASS_INSPECTION_TREE_BASE,
        [InspectionNodeType(InspectionNodeType.Registration)] CLASS_RADIAL_EDGE,
        [InspectionNodeType(InspectionNodeType.Root)] Camera,
        [InspectionNodeType(InspectionNodeType.Group)] Catalog,
        [InspectionNodeType(InspectionNodeType.Registration)] Circular,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] ColorDistance,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] ColorExtractionEnhancement,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] ColorLAB,
        [InspectionNodeType(InspectionNodeType.Region)] DualRectanglesRegion,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] Enhancement_Clipping,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] Enhancement_SubtractBias,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] Enhancements_MinGrow,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] Enhancements_Power,
        [InspectionNodeType(InspectionNodeType.Registration)] Feature,
        [InspectionNodeType(InspectionNodeType.Registration)] FinishLocation,
        [InspectionNodeType(InspectionNodeType.TriggerSector)] GlobalTrigger,
        [InspectionNodeType(InspectionNodeType.Registration)] HoughRegistration,
        [InspectionNodeType(InspectionNodeType.Enhancements)] ImageProcessing,
        [InspectionNodeType(InspectionNodeType.Registration)] IntellifoldingFeature,
        [InspectionNodeType(InspectionNodeType.Registration)] IntellifoldingReference,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] MaxGrowEnhancement,
        [InspectionNodeType(InspectionNodeType.Registration)] MeasureExtract,
        [InspectionNodeType(InspectionNodeType.Group)] Parent,
        [InspectionNodeType(InspectionNodeType.Group)] PartPlacementMount,
        [InspectionNodeType(InspectionNodeType.Region)] Polygon,
        [InspectionNodeType(InspectionNodeType.Region)] RectangleRegion,
        [InspectionNodeType(InspectionNodeType.Region)] RegionOfInterest,
        [InspectionNodeType(InspectionNodeType.Registration)] Registration,
        [InspectionNodeType(InspectionNodeType.Region)] Ribbon,
        [InspectionNodeType(InspectionNodeType.Region)] Ring,
        [InspectionNodeType(InspectionNodeType.Registration)] ShapeRegistration,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] SmoothingFilterEnhancement,
        [InspectionNodeType(InspectionNodeType.Enhancement_Standard)] StretchGrayshades,
        // The classes of the registrations that are no CenterlineRegistration (each class of inspection has its own)
        [InspectionNodeType(InspectionNodeType.Registration)] AdaptiveRegistration,
        /// <summary>
        /// PatternDifference is the last member with a node type tag; a reflection lookup of
        /// InspectionNodeType on the members after it finds nothing.
        /// </summary>
        [InspectionNodeType(InspectionNodeType.Registration)] PatternDifference,
        // The inspections of the sensors that are no cameras
        Mass, NylonDetection, LimitCheck, FillHeightHF, FillHeightXRay,
    }

    /// <summary>
    /// Names the class of inspection (InspectionClassType) that an inspection type stands for.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class InspectionClassTypeAttribute : System.Attribute
    {
        /// <summary>
        /// The class this attribute names; being readonly, it is fixed once the attribute is built.
        /// </summary>
        public readonly InspectionClassType _InspectionClassType;

        /// <summary>
        /// AttributeUsage limits the attribute to fields, such as enum members, and with
        /// AllowMultiple left at its default a field can carry it only once.
        /// </summary>
        public InspectionClassTypeAttribute(InspectionClassType inspectionClassType)
        {
            _InspectionClassType = inspectionClassType;
        }
    }
}
