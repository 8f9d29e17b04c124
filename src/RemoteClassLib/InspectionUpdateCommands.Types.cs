/*
 * Defines the numbering the setup messages use: the inspection kinds, the option enumerations, and
 * the fixed-layout blocks that every setup message is built from. Enumerations here use the
 * default int underlying type, so each value is sent as a 4-byte integer equal to its position or
 * explicit value. The structs are sequential with Pack = 1, so fields follow one another with no
 * padding. A message pairs an UpdateBaseStruct with a data block that opens with
 * InspectionBaseData. Polygons are sent as fixed inline arrays with a count.
 */
using System.Runtime.InteropServices;

// The engine's enumerations and base blocks that the update structures of InspectionUpdateCommands.cs
// carry; members as the callers name them, numbered in declaration order.
namespace RemoteClassLib {
    public unsafe static partial class InspectionUpdateCommands {
        /// <summary>
        /// ITD_Undefined is 0 and each later ITD_ member takes the next integer in order, so
        /// ITD_AbsDiffEnhancement is 1 and ITD_AdaptiveRegion is 2. Inserting or moving a member
        /// renumbers every member after it. The aliases that follow add no new values: AbsDiff
        /// equals ITD_AbsDiffEnhancement, so both are 1.
        /// </summary>
        public enum InspectionTypeDef { ITD_Undefined = 0, ITD_AbsDiffEnhancement, ITD_AdaptiveRegion, ITD_AlphaNumericCorrelation, ITD_AmbientAlgorithm, ITD_AngleMeasurement, ITD_BMIDCorrelation, ITD_BarcodeAlgorithm, ITD_BarcodeRegistration, ITD_BinaryEnhancement, ITD_CenterOfMassRegistration, ITD_CenterlineRegistration, ITD_CircleRingRegion, ITD_ClippingEnhancement, ITD_ClosureAngleMeasurement, ITD_CodeReaderAlgorithm, ITD_ColorDistanceEnhancement, ITD_ColorDotCorrelation, ITD_ColorExtractionEnhancement, ITD_ColorLABEnhancement, ITD_ColorReplaceEnhancement, ITD_ContrastAlgorithm, ITD_CylindricalRegion, ITD_DistanceMeasurement, ITD_DistributionAlgorithm, ITD_DualRectanglesRegion, ITD_EmptyPocketAlgorithm, ITD_FeatureCorrelation, ITD_FeatureDetectAlgorithm, ITD_FeatureRegistration, ITD_FillHeightAlgorithm, ITD_FillHeightHFAlgorithm, ITD_FillHeightSegmentedAlgorithm, ITD_FillHeightXRayAlgorithm, ITD_FinishRegistration, ITD_HALCON_OCRCorrelation, ITD_HALCON_OvalDent_Algorithm, ITD_HALCON_OvalDent_V2_Algorithm, ITD_HALCON_OvalScratch_Algorithm, ITD_HALCON_PatternDifference, ITD_HALCON_PatternRegistration, ITD_HoughRegistration, ITD_IfElseLogicalOperation, ITD_LabelSkewExtractAlgorithm, ITD_LightMeterAlgorithm, ITD_LimitCheckAlgorithm, ITD_LockingRingRegistration, ITD_MassCompareAlgorithm, ITD_MassEmptyPocketAlgorithm, ITD_MaxEnhancement, ITD_MeasureExtractAlgorithm, ITD_MeasureExtractRegistration, ITD_MeasurementAlgorithm, ITD_MinEnhancement, ITD_NylonDetection, ITD_PMOrient, ITD_PolygonRegion, ITD_PowerEnhancement, ITD_RadialEdgeRegistration, ITD_RectangleRegion, ITD_ShapeCheckAlgorithm, ITD_SmoothingFilterEnhancement, ITD_SplitDetectionAlgorithm, ITD_SplitDetection_NL_Algorithm, ITD_StretchGrayshadesEnhancement, ITD_SubtractBiasEnhancement, ITD_TemplateEnhancement, ITD_TemplateOrient, ITD_TemplateRegistration,
            // The names the inspections send their setup under
            AbsDiff = ITD_AbsDiffEnhancement, AdaptiveRegistration = ITD_AdaptiveRegion, Centerline = ITD_CenterlineRegistration, ColorExtract = ITD_ColorExtractionEnhancement, ColorLAB = ITD_ColorLABEnhancement, CylindricalRegion = ITD_CylindricalRegion, DualRainbow_Inspection = ITD_DualRectanglesRegion, EClippingType = ITD_ClippingEnhancement, ESubtractBiasType = ITD_SubtractBiasEnhancement, E_IT_MEASURE_EXTRACT = ITD_MeasureExtractRegistration, Enhancements_Power = ITD_PowerEnhancement, FeatureRegistration = ITD_FeatureRegistration, FinishLocation = ITD_FinishRegistration, INSPECTION_HALCON_PATTERN_DIFFERENCE = ITD_HALCON_PatternDifference, INSP_TYPE_RADIAL_EDGE = ITD_RadialEdgeRegistration, InspectionType_Binary = ITD_BinaryEnhancement, InspectionType_ColorDistance = ITD_ColorDistanceEnhancement, MaxGrow = ITD_MaxEnhancement, MinMaxMiss = ITD_MinEnhancement, Par3_HoughRegistration = ITD_HoughRegistration, Rectangle_Calibrated = ITD_RectangleRegion, Region_Polygon = ITD_PolygonRegion, SmoothingFilter = ITD_SmoothingFilterEnhancement, Stretch_Grayshades = ITD_StretchGrayshadesEnhancement, VI_ARC_REGION = ITD_CircleRingRegion }

        /// <summary>
        /// None is 0, LowerLimit 1 and UpperLimit 2.
        /// </summary>
        public enum LimitSides { None, LowerLimit, UpperLimit }

        public enum LimitsMode { Interval, IntervalEx }

        public enum E_CI_WHICH_TEST { eNominal, eAverage, eRange, eContinuity }

        public enum E_CI_CIRC_MEASURE { eInnerDiameter, eOuterDiameter, eAnnularWidth, Outer_Upper_Radius }

        public enum E_CI_COLORTYPE { E_CI_COLORTYPE_GRAY }

        public enum E_CI_FTYPE { E_CI_FTYPE_MOTOR }

        public enum E_CI_CALIBRATION_MODE { E_CI_INSPECT_REFERENCE }

        public enum DimensionUnits { Pixels, Millimeters, Micron, Inches, AngularDegrees, DistanceUnits_Mils }

        /// <summary>
        /// _Default_Polygon and Polygon share the value 0. Ribbon continues from the last explicit
        /// value as 1, and Continuous is 2. Because two names map to 0, ToString on that value may
        /// give either name.
        /// </summary>
        public enum PolygonStyle { _Default_Polygon = 0, Polygon = 0, Ribbon, Continuous }

        public enum FuzzyEdgeRemoval { None }

        public enum EFeatureSelectionLogic { ANY_FEATURE }

        public enum EBalanceMode { EBM_OFF }

        /// <summary>
        /// The single member's value is the count itself, so casting it to int gives 128.
        /// </summary>
        public enum RadialSamples { _128 = 128 }

        /// <summary>
        /// Like RadialSamples, the member's integer value is the sample count, 256.
        /// </summary>
        public enum AngularSamples { _256 = 256 }

        public enum DownsizeLevel { MAX50K }

        /// <summary>
        /// Routing of an update block: which inspection it is for, of what type, and how it changes it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UpdateBaseStruct {
            /// <summary>
            /// Kept first so that, under Pack = 1, the routing fields start at offset 0 of every
            /// update message.
            /// </summary>
            public int InspectionID;
            public InspectionTypeDef InspectionType;
            public InspectionMessageModifiers Modifier;
        }

        /// <summary>
        /// The fields every inspection's data block starts with.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct InspectionBaseData {
            public int InspectionID;
            public InspectionTypeDef InspectionType;
            /// <summary>
            /// MarshalAs U1 makes the bool a single byte when marshalled, so this block is 4 + 4 +
            /// 1 = 9 bytes, and the next field starts at offset 9.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool IsEnabled;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IntRangeData {
            public int Min;
            public int Max;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AlgorithmMeasurementTest {
            /// <summary>
            /// With Pack = 1 and a one-byte bool, the two doubles sit at offsets 1 and 9 with no
            /// alignment. The whole block is 1 + 8 + 8 + 4 = 21 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool IsEnabled;
            public double LowerLimit;
            public double UpperLimit;
            public LimitsMode LimitsMode;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct RingRegionParams {
            public int CenterX;
            public int CenterY;
            public int InnerRadius;
            public int OuterRadius;
        }

        /// <summary>
        /// A polygon of at most MAX_POLYGON_POINTS points, inline so the block keeps a fixed size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PointArrayData {
            public const int MAX_POLYGON_POINTS = 256;
            public int Count;
            /// <summary>
            /// Each coordinate array always holds 256 ints (1024 bytes), whatever Count is, so the
            /// struct is 4 + 1024 + 1024 = 2052 bytes. Only the first Count entries of X and Y form
            /// the polygon, and point i is (X[i], Y[i]). Fixed-buffer indexing is not
            /// bounds-checked, so Count and any index must stay within 0..MAX_POLYGON_POINTS.
            /// </summary>
            public fixed int X[MAX_POLYGON_POINTS];
            public fixed int Y[MAX_POLYGON_POINTS];
        }
    }

    public enum RegionExtraction {
        /// <summary>
        /// The names run 1 to 19 in declaration order, from Adaptive = 1 to right = 19. The
        /// Extract* members are explicit bit values above that range, so they never collide with
        /// it. ExtractHorizontalAndVertical (0x300) is exactly ExtractHorizontal | ExtractVertical
        /// (0x100 | 0x200).
        /// </summary>
        Adaptive = 1, Add, Box, ColorBox, ColorLab, E_RE_MEASURE_EDGE_LOCATION, ExtractPixelsNeedingDataChannel, FindCenter, LineFitOrientation, Max, Med, Min, Normal, PartialApprox, RADIAL_EDGE_METHOD_0, StraightMaxSpectrum, eRE_Mask, left, right,
        ExtractCircular = 0x400, ExtractHorizontal = 0x100, ExtractHorizontalAndVertical = 0x300, ExtractNotSet = 0x000, ExtractRadial = 0x800, ExtractVertical = 0x200 }

    /// <summary>
    /// A separate enumeration from RegionExtraction, numbered from _NONE = 0 in declaration order.
    /// Each data block's RegionExtractMethod field is declared as one or the other, and a value
    /// must be of the type that field declares.
    /// </summary>
    public enum RegionExtractions { _NONE = 0, AddImageDataAsChannel3, AddProcessedImageAsChannel3, BoundingBox, ColorImageFast, ColorImageSlow, Desired, DesiredMoreColor, KeepImageDataAsChannel0, KeepProcessedImageAsChannel0, MonoImageFast, MonochromeImageSlow, NotSet, Optimal, OptimalMoreColor, PR1DHist, PR1DHist2, PR1DHistOnSpecificColor, PR2DHist }

    public enum TemplateRegionType { NormalRegion }

    /// <summary>
    /// IS_NO_FILTER is 0 and R0 is 1.
    /// </summary>
    public enum ContrastFilteringTechnique { IS_NO_FILTER, R0 }

    /// <summary>
    /// GF_NONE is 0 and GF_ERODE_THEN_DILATE is 1.
    /// </summary>
    public enum GrainFilteringTechnique { GF_NONE, GF_ERODE_THEN_DILATE }

    public enum RegistrationCorrelationNormalization { RCN_PercentCorrelation }

    public enum RotationCorrelationNormalization { RCN_CrossCorrelation }
}
