/*
 * Defines the per-inspection setup messages as fixed-layout structs. Each message holds the
 * routing block, then the inspection's data block, and that data block starts with the shared
 * InspectionBaseData fields. Every struct is sequential with Pack = 1, and lists are inline fixed
 * buffers of MAX_ARRAY_ELEMENTS slots led by an element count. Each message is therefore one
 * contiguous block with no pointers, and its size never depends on how many list entries are in
 * use. Several sub-blocks are embedded in more than one message (EdgeDataT,
 * CircularRegistrationDataT, CylindricalRegionT, BoundingRectT, PolygonT, InlineEnhancementsT), so
 * a change to one shifts the offsets in all of them.
 */
using System.Runtime.InteropServices;

namespace RemoteClassLib
{
    public unsafe static partial class InspectionUpdateCommands
    {
        // The setup messages of the inspections of a part program, as they go to the real-time
        // process: each a routing block (BaseData) and the inspection's data block (Data), with
        // the fields that the inspections fill.

        /// <summary>The most elements an inline list of a setup message holds.</summary>
        public const int MAX_ARRAY_ELEMENTS = 256;

        /// <summary>
        /// Default is 0, the only value.
        /// </summary>
        public enum CL_SpacingDirection { Default }
        /// <summary>
        /// GROWn is 0 and _MaxGrow is 1.
        /// </summary>
        public enum MinMaxGrowMode { GROWn, _MaxGrow }

        /// <summary>An inline list of inspection IDs (the inline enhancements of a region).</summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct IDList
        {
            /// <summary>
            /// Element 0 of the list. m_rest holds the other 255 ints directly after it, so
            /// together they form 256 contiguous ints (1024 bytes).
            /// </summary>
            public int FixedElementField;
            /// <summary>
            /// Private and reachable only through the indexer, which treats it as the continuation
            /// of FixedElementField.
            /// </summary>
            fixed int m_rest[MAX_ARRAY_ELEMENTS - 1];

            /// <summary>
            /// Pins FixedElementField and indexes from its address, so index 0 is FixedElementField
            /// and index 3 is the int 12 bytes further on, m_rest[2]. There is no bounds check, so
            /// the index must lie in 0..MAX_ARRAY_ELEMENTS-1. IDList is a struct, so the setter
            /// changes only the instance it is called on. Writing through
            /// InlineEnhancements.Elements[i] on a message held in a variable changes that message,
            /// but writing to a copy does not.
            /// </summary>
            public int this[int index]
            {
                get { fixed (int* p = &FixedElementField) return p[index]; }
                set { fixed (int* p = &FixedElementField) p[index] = value; }
            }
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ShapeLearnedDistancesT {
            /// <summary>
            /// Only the first ElementCount doubles are meaningful. The buffer always spans 256
            /// doubles (2048 bytes), so the struct is 2052 bytes.
            /// </summary>
            public int ElementCount;
            public fixed double Elements[MAX_ARRAY_ELEMENTS];
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PolygonT {
            /// <summary>
            /// Same shape as PointArrayData: point i is (XOffsets[i], YOffsets[i]) for i below
            /// ElementCount. Both arrays keep all 256 slots, 2052 bytes in total.
            /// </summary>
            public int ElementCount;
            public fixed int XOffsets[MAX_ARRAY_ELEMENTS];
            public fixed int YOffsets[MAX_ARRAY_ELEMENTS];
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct InlineEnhancementsT {
            /// <summary>
            /// Lists the IDs of the enhancements tied to a region. For two enhancements, set
            /// ElementCount to 2 and fill Elements[0] and Elements[1]. The other 254 slots still
            /// travel with the message, which is 1028 bytes whatever the count.
            /// </summary>
            public int ElementCount;
            public IDList Elements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct AdaptiveRegionData {
            /// <summary>
            /// Carries its own InspectionID and InspectionType besides those in the routing block.
            /// The two sets are separate fields and each must be filled.
            /// </summary>
            public InspectionBaseData BaseParams;
            public AR_CreationMode CreationMode;
            public AR_RegionStyle RegionStyle;
            public AR_RibbonOffsetStyle RibbonOffsetStyle;
            public int RegionWidth;
            public int RegionOffset;
            public int RegionOffset2;
            /// <summary>
            /// Three consecutive single-byte flags under Pack = 1.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool ShowFoundEdges;
            [MarshalAs(UnmanagedType.U1)] public bool ShowCorrectedEdges;
            [MarshalAs(UnmanagedType.U1)] public bool ShowRegionEdges;
            public AR_CorrectionMode CorrectionMode;
            public double CorrectionSensitivity;
            public int ShapeDeviationMaximum;
            /// <summary>
            /// Together with Polygon and InlineEnhancements, these inline lists alone take 2052 +
            /// 2052 + 1028 bytes, which makes this block larger than 5 KB.
            /// </summary>
            public ShapeLearnedDistancesT ShapeLearnedDistances;
            public PolygonT Polygon;
            public int Radius;
            public int TangentXOffset1;
            public int TangentYOffset1;
            public int TangentXOffset2;
            public int TangentYOffset2;
            [MarshalAs(UnmanagedType.U1)] public bool HasDualOffsets;
            /// <summary>
            /// Typed as RegionExtractions, not RegionExtraction. This matches the other region and
            /// enhancement blocks but not the registration blocks.
            /// </summary>
            public RegionExtractions RegionExtractMethod;
            public InlineEnhancementsT InlineEnhancements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct AdaptiveRegionUpdate {
            /// <summary>
            /// BaseData comes first and Data follows with no padding, so Data starts at the
            /// marshalled size of UpdateBaseStruct. Every *Update struct below has this same
            /// two-field shape.
            /// </summary>
            public UpdateBaseStruct BaseData;
            public AdaptiveRegionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct BinaryData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// A one-byte flag of its own, separate from BaseParams.IsEnabled. Both bytes are sent.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public BinaryTechnique _BinaryTechnique;
            public double _PeakPercentile;
            public int _Grayshade;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct BinaryUpdate {
            public UpdateBaseStruct BaseData;
            public BinaryData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct EdgeDataT {
            public int _EdgeDelta;
            /// <summary>
            /// Uses InspectionEditCommands.IntRange, not this class's IntRangeData, so its layout
            /// follows that type.
            /// </summary>
            public InspectionEditCommands.IntRange _EdgeGradient;
            public int _EdgeKernel;
            public EdgePolarity _EdgePolarity;
            [MarshalAs(UnmanagedType.U1)] public bool _EnhanceVector;
            [MarshalAs(UnmanagedType.U1)] public bool _UseEdgeSubpixel;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowEdges;
            public EdgeTechnique _EdgeDetectionTechnique;
            public int _EdgeThickness;
            [MarshalAs(UnmanagedType.U1)] public bool _EdgeFillAverage;
            [MarshalAs(UnmanagedType.U1)] public bool _EdgeStabilizerEnabled;
            [MarshalAs(UnmanagedType.U1)] public bool _EdgeAbsGradientEnabled;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CircularRegistrationDataT {
            public VectorDirection _SearchDirection;
            public int _SearchVectorCount;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowVectors;
            public int _TargetRadius;
            public int _AdaptingRange;
            [MarshalAs(UnmanagedType.U1)] public bool _AdaptingTargetSize;
            [MarshalAs(UnmanagedType.U1)] public bool _LearnTargetSize;
            public EdgeDataT EdgeData;
            /// <summary>
            /// Typed as RegionExtraction, whose Extract* bit values can be combined, unlike the
            /// RegionExtractions used by the region blocks.
            /// </summary>
            public RegionExtraction RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CenterOfMassRegistrationData {
            public InspectionBaseData BaseParams;
            public CenterOfMassTechnique _COMTechnique;
            public CircularRegistrationDataT CircularRegistrationData;
            public double _QualifyingEdgePercent;
            public double _QualifyingEdgeWarning;
            [MarshalAs(UnmanagedType.U1)] public bool _CheckMass;
            public int _NominalMass;
            /// <summary>
            /// The error and warning mass ranges are two separate IntRange values from
            /// InspectionEditCommands.
            /// </summary>
            public InspectionEditCommands.IntRange _MassRange;
            public InspectionEditCommands.IntRange _MassWarningRange;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CenterOfMassRegistrationUpdate {
            public UpdateBaseStruct BaseData;
            public CenterOfMassRegistrationData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CenterlineRegistrationData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// The two edge setups R1 and R2 each carry the same group of edge data, spacing,
            /// vector direction and vector width. _LearnedVerticeDistances adds 2052 bytes in the
            /// middle of the block.
            /// </summary>
            public CL_CenterlineMode _CenterlineMode;
            public CL_SingleSetup _SetupMode;
            public int _VectorCount;
            [MarshalAs(UnmanagedType.U1)] public bool _RefineCenterline;
            public double _RegionCorrectionFactor;
            public double _AngleChangeThreshold;
            public int _MaxIterations;
            public double _TargetCenterlineAngle;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowVectors;
            public RegionExtraction RegionExtractMethod;
            public double _ShapeFitSensitivity;
            public double _CenterlineFitSensitivity;
            [MarshalAs(UnmanagedType.U1)] public bool _ComputeEnhancedCenterEnabled;
            public int _StartPatternIndex;
            public int _PatternSize;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowPattern;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowPatternMatch;
            public ShapeLearnedDistancesT _LearnedVerticeDistances;
            /// <summary>
            /// EdgeDataT is embedded here directly, so any change to it moves every field from this
            /// point on, including the whole R2 group.
            /// </summary>
            public EdgeDataT _R1EdgeData;
            public CL_SpacingDirection _R1SpacingDirection;
            public CL_VectorDirection _R1VectorDirection;
            public int _R1VectorWidth;
            public EdgeDataT _R2EdgeData;
            public CL_SpacingDirection _R2SpacingDirection;
            public CL_VectorDirection _R2VectorDirection;
            public int _R2VectorWidth;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowEdges;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowAlignment;
            [MarshalAs(UnmanagedType.U1)] public bool _ShapeEnabled;
            /// <summary>
            /// Error and warning limits are sent as four separate doubles, not as a range struct.
            /// </summary>
            public double _ShapeErrorMin;
            public double _ShapeErrorMax;
            public double _ShapeWarningMin;
            public double _ShapeWarningMax;
            [MarshalAs(UnmanagedType.U1)] public bool _CheckMass;
            public int _NominalMass;
            public InspectionEditCommands.IntRange _MassRange;
            public InspectionEditCommands.IntRange _MassWarningRange;
            [MarshalAs(UnmanagedType.U1)] public bool _AngleOffsetEnabled;
            public double _AngleOffsetMin;
            public double _AngleOffsetMax;
            public double _AngleOffsetWarningMin;
            public double _AngleOffsetWarningMax;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CenterlineRegistrationUpdate {
            public UpdateBaseStruct BaseData;
            public CenterlineRegistrationData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct InnerCircleT {
            public int CenterX;
            public int CenterY;
            public int Radius;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CircleInspectionData {
            public InspectionBaseData BaseParams;
            public InnerCircleT InnerCircle;
            public int Thickness;
            public int RegionRepeatCount;
            /// <summary>
            /// Declared as int, so it takes 4 bytes. Turning it into a one-byte bool would shift
            /// every following field by 3 bytes.
            /// </summary>
            public int ArcsEnabled;
            public double ArcStartAngle;
            public double ArcStopAngle;
            public int ArcSegmentCount;
            public AlignMode AlignMode;
            public PerimeterType PerimeterType;
            /// <summary>
            /// The circle block places its inline enhancement list last, after two vector counts.
            /// </summary>
            public RegionExtractions RegionExtractMethod;
            public int VectorCount;
            public int VectorElementCount;
            public InlineEnhancementsT InlineEnhancements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CircleInspectionUpdate {
            public UpdateBaseStruct BaseData;
            public CircleInspectionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ClippingData {
            public InspectionBaseData BaseParams;
            public ClippingModes _ClippingMode;
            public int _BlackLevel;
            public int _WhiteLevel;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ClippingUpdate {
            public UpdateBaseStruct BaseData;
            public ClippingData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ColorDistanceData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public ColorDistanceTechnique _Technique;
            public ColorDistanceProximity _DistanceProximity;
            public int _ColorRadius;
            /// <summary>
            /// An unsigned 4-byte value.
            /// </summary>
            public uint _SelectedColor;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ColorDistanceUpdate {
            public UpdateBaseStruct BaseData;
            public ColorDistanceData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ColorExtractionData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public ColorExtractTechnique _Technique;
            public double _Gain;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ColorExtractionUpdate {
            public UpdateBaseStruct BaseData;
            public ColorExtractionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ColorLABData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public ColorLABTechnique _Technique;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct ColorLABUpdate {
            public UpdateBaseStruct BaseData;
            public ColorLABData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CylindricalRegionT {
            public int _EndPoint1X;
            public int _EndPoint1Y;
            public int _EndPoint2X;
            public int _EndPoint2Y;
            public int _Width;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CylindricalRegionData {
            public InspectionBaseData BaseParams;
            public CylindricalRegionT CylindricalRegion;
            public int SamplingWindow;
            /// <summary>
            /// Three 4-byte floats, not doubles, so they take 12 bytes in place of 24.
            /// </summary>
            public float DepthOfField;
            public float PartWidth;
            public float HeightSampling;
            public RegionExtractions RegionExtractMethod;
            public InlineEnhancementsT InlineEnhancements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct CylindricalRegionUpdate {
            public UpdateBaseStruct BaseData;
            public CylindricalRegionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct DualRectanglesRegionData {
            public InspectionBaseData BaseParams;
            public MeasurementRegions RegionsToUse;
            /// <summary>
            /// Both rectangles are always carried, whatever RegionsToUse holds, so the block's size
            /// does not change.
            /// </summary>
            public CylindricalRegionT Region1;
            public CylindricalRegionT Region2;
            public RegionExtractions RegionExtractMethod;
            public InlineEnhancementsT InlineEnhancements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct DualRectanglesRegionUpdate {
            public UpdateBaseStruct BaseData;
            public DualRectanglesRegionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct FeatureRegistrationData {
            public InspectionBaseData BaseParams;
            public RegionExtraction RegionExtractMethod;
            public FeaturePixelSelection _PixelSelection;
            public FReg_CenterSelection _CenterSelection;
            public int _FeatureMinGray;
            public int _FeatureMaxGray;
            public int _MinFeatureSize;
            public int _MaxFeatureSize;
            [MarshalAs(UnmanagedType.U1)] public bool _UseObsoleteFeatureSizeMode;
            [MarshalAs(UnmanagedType.U1)] public bool _AreaCheckEnabled;
            public int _NominalArea;
            /// <summary>
            /// The area error and warning ranges use InspectionEditCommands.IntRange, while the
            /// count limits that follow are plain int pairs.
            /// </summary>
            public InspectionEditCommands.IntRange _AreaErrorRange;
            public InspectionEditCommands.IntRange _AreaWarningRange;
            [MarshalAs(UnmanagedType.U1)] public bool _CountCheckEnabled;
            public int _CountErrorMin;
            public int _CountErrorMax;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowClusters;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowClusterCenters;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowPixels;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct FeatureRegistrationUpdate {
            public UpdateBaseStruct BaseData;
            public FeatureRegistrationData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct FinishRegistrationData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// Unlike the other registration blocks, this one lists the vector count and search
            /// direction before RegionExtractMethod and the embedded EdgeDataT.
            /// </summary>
            public int _VectorCount;
            public double _CornerSensitivity;
            public VectorDirection _SearchDirection;
            public RegionExtraction RegionExtractMethod;
            public EdgeDataT _EdgeData;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowVectors;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowSearchDirection;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowEdges;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowCorners;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowCornerSearch;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowFraming;
            public int _CornerTopOffset;
            public int _CornerTopVectorCount;
            public double _CornerTopPercentToUse;
            public int _CornerSideOffsetSide;
            public int _CornerSideOffsetTop;
            public int _CornerSideVectorCount;
            public int _CornerSearchLength;
            public double _CornerSidePercentToUse;
            public double _TiltErrorMin;
            public double _TiltErrorMax;
            public double _TiltWarningMin;
            public double _TiltWarningMax;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct FinishRegistrationUpdate {
            public UpdateBaseStruct BaseData;
            public FinishRegistrationData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PatternCircleT {
            public int _CenterX;
            public int _CenterY;
            public int _Radius;
            [MarshalAs(UnmanagedType.U1)] public bool _IsRingRegion;
            public int _InnerRadius;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PatternRectangleT {
            public int _TopLeftX;
            public int _TopLeftY;
            public int _Width;
            public int _Height;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct HALCON_PatternDifferenceData {
            public InspectionBaseData BaseParams;
            public double _DefectSizeError;
            public double _DefectSizeWarning;
            public double _DefectSensitivity_SD;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowOnlyFailingDefects;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowDefectData;
            [MarshalAs(UnmanagedType.U1)] public bool _CircleDefects;
            public PD_ReportMode _ReportingMode;
            public int _PatternCenterOffsetX;
            public int _PatternCenterOffsetY;
            public double _OrientOffsetAngle;
            /// <summary>
            /// C# char is 2 bytes, so each of these buffers is 256 UTF-16 slots (512 bytes), and
            /// the three together take 1536 bytes. Nothing records how many slots a text uses, so
            /// its end has to be recognisable from the content.
            /// </summary>
            public fixed char _SeedFolder[256];
            public fixed char _TemplateFolder[256];
            public fixed char _SeedName[256];
            public PD_RegionType _PatternRegionType;
            /// <summary>
            /// A circle and a rectangle are both carried for the pattern region, and again for the
            /// inspection region, whatever the region type fields hold.
            /// </summary>
            public PatternCircleT _PatternCircle;
            public PatternRectangleT _PatternRectangle;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowPattern;
            public PD_RegionType _InspectionRegionType;
            public PatternCircleT _InspectionCircle;
            public PatternRectangleT _InspectionRectangle;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowInspectionRegion;
            /// <summary>
            /// RegionExtraction here sits at the very end, after the region descriptions.
            /// </summary>
            public RegionExtraction RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct HALCON_PatternDifferenceUpdate {
            public UpdateBaseStruct BaseData;
            public HALCON_PatternDifferenceData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct BoundingRectT {
            public int _CornerX;
            public int _CornerY;
            public int _Height;
            public int _Width;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct HoughRegistrationData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// The shared circular registration settings are embedded first, followed by the
            /// bounding rectangle.
            /// </summary>
            public CircularRegistrationDataT CircularRegistrationData;
            public BoundingRectT _BoundingRect;
            public int _MinimumCenterStrength;
            public int _SearchResolution;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowFeatureFit;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct HoughRegistrationUpdate {
            public UpdateBaseStruct BaseData;
            public HoughRegistrationData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MeasureSetupT {
            public int _GridSpacing;
            public int _MaxMissedEdges;
            public RegionSearchDirection _SearchDirection;
            [MarshalAs(UnmanagedType.U1)] public bool _ShowVectors;
            [MarshalAs(UnmanagedType.U1)] public bool ShowSearchDirection;
            /// <summary>
            /// The embedded edge setup comes last, so changes to EdgeDataT move nothing else in
            /// MeasureSetupT.
            /// </summary>
            public EdgeDataT EdgeData;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MeasureExtractInspectionData {
            public InspectionBaseData BaseParams;
            public MeasureLocationsSelection ShowMeasureLocations;
            /// <summary>
            /// MeasureSetupT, with its embedded EdgeDataT, sits between the location selection and
            /// the color fields.
            /// </summary>
            public MeasureSetupT MeasureSetup;
            public int MinColorBGR;
            public int MaxColorBGR;
            public int AvgColorBGR;
            public double PercentMinEdgesUsed;
            public double PercentMaxEdgesUsed;
            public double PercentAvgEdgesIgnored;
            [MarshalAs(UnmanagedType.U1)] public bool UseAsRegistration;
            public ME_ReportingMode ReportingMode;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MeasureExtractInspectionUpdate {
            public UpdateBaseStruct BaseData;
            public MeasureExtractInspectionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MinMaxData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            /// <summary>
            /// MinMaxGrowMode is numbered in this file: GROWn is 0 and _MaxGrow is 1.
            /// </summary>
            public MinMaxGrowMode _MinMaxMode;
            public int _FilterSize;
            public int _MaxChange;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct MinMaxUpdate {
            public UpdateBaseStruct BaseData;
            public MinMaxData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PolygonRegionData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// The same 2052-byte inline polygon as in AdaptiveRegionData.
            /// </summary>
            public PolygonT Polygon;
            /// <summary>
            /// PolygonStyle value 0 has two names (_Default_Polygon and Polygon), and either one
            /// sends 0.
            /// </summary>
            public PolygonStyle Style;
            public int RibbonWidth;
            public int RibbonOffset;
            /// <summary>
            /// Single-byte flags mixed with 4-byte ints and a double. Pack = 1 keeps them unpadded,
            /// so MultiPolygonCount follows the flag at the very next byte.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool MultiPolygonEnabled;
            public int MultiPolygonCount;
            [MarshalAs(UnmanagedType.U1)] public bool MirrorPolygonEnabled;
            public double MirrorAngle;
            public int MirrorOffset;
            public PerimeterType PerimeterType;
            public RegionExtractions RegionExtractMethod;
            public int VectorCount;
            /// <summary>
            /// The inline enhancement list goes last, as in the other region blocks.
            /// </summary>
            public InlineEnhancementsT InlineEnhancements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PolygonRegionUpdate {
            public UpdateBaseStruct BaseData;
            public PolygonRegionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PowerData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            /// <summary>
            /// The only setting besides the enable flag and the extraction method.
            /// </summary>
            public double _PowerValue;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct PowerUpdate {
            public UpdateBaseStruct BaseData;
            public PowerData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct RadialEdgeInspectionData {
            public InspectionBaseData BaseParams;
            public CircularRegistrationDataT CircularRegistrationData;
            public double _QualifyingEdgePercent;
            public double _QualifyingEdgeWarning;
            /// <summary>
            /// Three doubles follow the embedded circular registration settings.
            /// </summary>
            public double _RadialTolerance;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct RadialEdgeInspectionUpdate {
            public UpdateBaseStruct BaseData;
            public RadialEdgeInspectionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct RectangleRegionData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// Both rectangles use BoundingRectT's corner, height and width order.
            /// </summary>
            public BoundingRectT InnerRectangle;
            public BoundingRectT OuterRectangle;
            public RegionExtractions RegionExtractMethod;
            public InlineEnhancementsT InlineEnhancements;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct RectangleRegionUpdate {
            public UpdateBaseStruct BaseData;
            public RectangleRegionData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct SmoothingFilterData {
            public InspectionBaseData BaseParams;
            /// <summary>
            /// Each enhancement block repeats the pattern of BaseParams, then a one-byte _Enabled
            /// flag, then its own settings, then RegionExtractMethod last.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public SampleScale _SampleScale;
            public SampleMethod _SampleMethod;
            public XFilterSize _XFilterSize;
            public YFilterSize _YFilterSize;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct SmoothingFilterUpdate {
            public UpdateBaseStruct BaseData;
            public SmoothingFilterData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct StretchGrayshadesData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public StretchTechnique _StretchTechnique;
            /// <summary>
            /// The percentile pair is doubles and the grayshade pair is ints, so the block mixes
            /// 8-byte and 4-byte values with no padding.
            /// </summary>
            public double _DarkPeakPercentile;
            public double _LightPeakPercentile;
            public int _DarkGrayshade;
            public int _LightGrayshade;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct StretchGrayshadesUpdate {
            public UpdateBaseStruct BaseData;
            public StretchGrayshadesData Data;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct SubtractBiasData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            /// <summary>
            /// A single int setting between the enable flag and the extraction method.
            /// </summary>
            public int _BiasValue;
            public RegionExtractions RegionExtractMethod;
        }
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public unsafe struct SubtractBiasUpdate {
            /// <summary>
            /// Same shape as every other update message: routing block first, then the data block.
            /// </summary>
            public UpdateBaseStruct BaseData;
            public SubtractBiasData Data;
        }

    }
}
