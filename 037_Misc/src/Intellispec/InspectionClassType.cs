namespace Misc.Intellispec
{
    /// <summary>
    /// The classes of inspection of an inspection tree (Any: whatever the class).
    /// </summary>
    public enum InspectionClassType
    {
        Any = 0,
        AbsDiff,
        BarrelFlashLocation,
        Binary,
        CLASS_INSPECTION_TREE_BASE,
        CLASS_RADIAL_EDGE,
        Camera,
        Catalog,
        Circular,
        ColorDistance,
        ColorExtractionEnhancement,
        ColorLAB,
        DualRectanglesRegion,
        Enhancement_Clipping,
        Enhancement_SubtractBias,
        Enhancements_MinGrow,
        Enhancements_Power,
        Feature,
        FinishLocation,
        GlobalTrigger,
        HoughRegistration,
        ImageProcessing,
        IntellifoldingFeature,
        IntellifoldingReference,
        MaxGrowEnhancement,
        MeasureExtract,
        Parent,
        PartPlacementMount,
        Polygon,
        RectangleRegion,
        RegionOfInterest,
        Registration,
        Ribbon,
        Ring,
        ShapeRegistration,
        SmoothingFilterEnhancement,
        StretchGrayshades,
    }

    /// <summary>
    /// Names the class of inspection (InspectionClassType) that an inspection type stands for.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class InspectionClassTypeAttribute : System.Attribute
    {
        public readonly InspectionClassType _InspectionClassType;

        public InspectionClassTypeAttribute(InspectionClassType inspectionClassType)
        {
            _InspectionClassType = inspectionClassType;
        }
    }
}
