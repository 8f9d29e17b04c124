// Enums of the update messages that the inspections set and the parameters offer; their members
// are the ones the callers name.
namespace RemoteClassLib
{
    public unsafe static partial class InspectionUpdateCommands
    {
        /// <summary>
        /// Enums declared inside InspectionUpdateCommands are named through the class, or
        /// unqualified after a using static of it. None of them sets explicit values, so each
        /// member's value is its position counted from 0, and default(T) is the first member.
        /// </summary>
        public enum CL_CenterlineMode { CL_INSIDE_DIAMETER }
        public enum CL_SingleSetup { Automatic, SingleRegionAutoSearch }
        public enum CL_VectorDirection { VECD_Left }
        public enum EdgePolarity { PositiveToNegative }
        public enum AlignMode { Edge }
        /// <summary>How an angle measurement gets its angle.</summary>
        public enum AngleSource
        {
            /// <summary>
            /// AngleDifference is 0 and LineTilt is 1. Inserting a member above them would change
            /// what stored or sent numbers mean.
            /// </summary>
            [Misc.Attributes.EnumItemDisplayName("`Angle Difference")]
            [Misc.Attributes.LocalizedDescription(6327, 0, "@The angle is measured as the difference between two angles, for example between two orientation angles.")]
            AngleDifference,
            [Misc.Attributes.EnumItemDisplayName(6328, 1, "@Line Tilt")]
            [Misc.Attributes.LocalizedDescription(6329, 0, "@The angle is measured as the clockwise deviation of a line from the vertical.")]
            LineTilt,
        }
        /// <summary>Where one of the angles of an angle measurement comes from.</summary>
        public enum AngleSourceType
        {
            /// <summary>
            /// Inspection is 0 and so the default; FixedAngle is 1.
            /// </summary>
            [Misc.Attributes.EnumItemDisplayName("`Inspection")]
            Inspection,
            [Misc.Attributes.EnumItemDisplayName(6332, 1, "@Fixed Angle")]
            [Misc.Attributes.LocalizedDescription(6333, 0, "@This angle is given as an editable value.")]
            FixedAngle,
        }
        /// <summary>Whether an angle outside or inside the limits fails the inspection.</summary>
        public enum AngleDetectionMode
        {
            /// <summary>
            /// OutsideLimitsDefect is 0, so a zeroed value selects the outside-limits mode.
            /// </summary>
            [Misc.Attributes.EnumItemDisplayName(6815, 1, "@Outside Limits (Defect)")]
            [Misc.Attributes.LocalizedDescription(6816, 0, "@The inspection fails when the measured angle lies outside of the limits.")]
            OutsideLimitsDefect,
            [Misc.Attributes.EnumItemDisplayName(6817, 1, "@Inside Limits (Detection)")]
            [Misc.Attributes.LocalizedDescription(6818, 0, "@The inspection fails when the measured angle lies inside the limits. May be used to detect given angles.")]
            InsideLimitsDetection,
        }
        /// <summary>Where an end point of a distance vector comes from.</summary>
        public enum DistanceSourceType
        {
            /// <summary>
            /// As in AngleSourceType, Inspection is 0 and the default; ImageCenter is 1.
            /// </summary>
            [Misc.Attributes.EnumItemDisplayName("`Inspection")]
            [Misc.Attributes.LocalizedDescription(6344, 1, "@This end point is provided by an inspection.")]
            Inspection,
            [Misc.Attributes.EnumItemDisplayName(6343, 1, "@Image Center")]
            [Misc.Attributes.LocalizedDescription(6345, 1, "@This end point is given as the center of the image.")]
            ImageCenter,
        }
        public enum AmbientAnalysisMode { EMissingBlobLocationCriteria_None }
        public enum AmbientIndependentRegions { _DEFAULT }
        public enum AmbientTechnique { Dark }
        public enum AngleCenterlineReg { Inside }
        public enum AngleMode { RelativeToBaseline }
        public enum BarcodeReportMode {  }
        public enum BinaryTechnique { BinaryTechnique_Adaptive, BinaryTechnique_Fixed, BinaryTechniqueAdaptive }
        public enum CalibrationMode { ROI }
        /// <summary>
        /// Pixels is 0, then AngularDegrees 1, Millimeters 2, Inches 3 and Microns 4. A number
        /// outside 0..4 can still be cast to this enum and simply has no name.
        /// </summary>
        public enum CalibrationUnits { Pixels, AngularDegrees, Millimeters, Inches, Microns }
        public enum CenterOfMassTechnique { Consensus }
        public enum ClippingModes { ECM_OFF, OUTSIDE }
        public enum CodeReaderCorrelationType { _Default }
        public enum CodeReaderReadMethod { CodeReadMethod_Scanner }
        public enum CodeReaderReadStyle {  }
        public enum CodeType { None }
        public enum ColorDistanceProximity { WithinColorRadius, EntireRegion, Pixel }
        public enum ColorDistanceTechnique { LB, RGB, HSL }
        /// <summary>
        /// The members run from Raw_Disabled (0) through the hue neighbourhoods to
        /// Neighborhood_Black (26). _DEFAULT is an ordinary member with value 27, while
        /// default(ColorExtractTechnique) is Raw_Disabled.
        /// </summary>
        public enum ColorExtractTechnique { Raw_Disabled, Neighborhood_NearRed, Neighborhood_Red_Orange, Neighborhood_NearOrange, Neighborhood_Orange_Yellow, Neighborhood_NearYellow, Neighborhood_Yellow_Chartreuse, Neighborhood_NearChartreuse, Neighborhood_Chartreuse_Green, Neighborhood_NearGreen, Neighborhood_Green_SpringGreen, Neighborhood_NearSpringGreen, Neighborhood_SpringGreen_Cyan, Neighborhood_NearCyan, Neighborhood_Cyan_SkyBlue, Neighborhood_NearSkyBlue, Neighborhood_SkyBlue_Blue, Neighborhood_NearBlue, Neighborhood_Blue_Indigo, Neighborhood_NearIndigo, Neighborhood_Indigo_Magenta, Neighborhood_NearMagenta, Neighborhood_Magenta_Rose, Neighborhood_NearRose, Neighborhood_Rose_Red, Neighborhood_White, Neighborhood_Black, _DEFAULT }
        public enum ColorLABTechnique { LightErase }
        public enum ColorReplaceTechnique { LeaveSoild }
        public enum ColorReplacementMode { ReplaceWholeScene }
        public enum ColorReplacementView {  }
        public enum DR_MoveLockModeHorizontal { Disabled }
        public enum DR_MoveLockModeVertical { Disabled }
        public enum DR_SizeLockMode { Free }
        public enum DeltaEColorSetupMode {  }
        public enum DeltaECustomMode { FixedIndividual }
        public enum DistanceFinishReg { DFR_GOOD }
        public enum DistanceMeasureComponent { PerpendicularOffset }
        public enum DistanceMeasureInspection { MaxGapOrOverlap }
        public enum DistanceMeasureType { Between_Registrations, Angle, DistanceMeasureSliding, NoDistanceMeasure, Centerline, E2E, SubPixel, eMT_addDistance, E_DM_MEASURE_EXTRACT, DistanceMeasureType_Orientation, Chebychev }
        public enum DistanceOrientationFrom { Inspection }
        public enum E_CI_CONTRAST_MODE { TMD_CONTRAST }
        public enum E_CI_DTYPE {  }
        public enum E_CI_METRIC { STANDARD_DEVIATION }
        public enum E_CI_SAMPLING_MODE { eIMAGE_AMPLITUDE, CONTRAST_MODE, SIMPLE_SAMPLING_MODE }
        public enum E_DISTRIBUTION_HISTOGRAM_TYPE { E_DHT_GENERIC }
        /// <summary>
        /// None is 0, so a zeroed value selects no edge technique.
        /// </summary>
        public enum EdgeTechnique { None, EdgeTechniqueFirstDifferences, VectorScan, Littler, Gradient, E_ET_GRADIENT }
        public enum ExtractionColorMode { RGB }
        public enum FD_FeatureMode { eNormal }
        /// <summary>
        /// LargestFeatureCenter is 0 and the default; DontCompute is 2.
        /// </summary>
        public enum FReg_CenterSelection { LargestFeatureCenter, AllFeaturesCenter, DontCompute }
        public enum FReg_FeatureMode { eNormal }
        public enum FeaturePixelSelection { NumberOfClusters, GrayRange }
        public enum FillMode { FromInside }
        public enum FillPartOrientation { Vertical }
        public enum FillProductDescription { Unfilled }
        public enum FillReferenceRegion { FRR_EFFECTIVE_VOLUME }
        public enum HOD_CircleDefectsOptions { hodcd81Points_1mm }
        public enum HOD_InspectionAreas { ExpectedPosition }
        public enum HOD_OvalSpeedScaling { n512 }
        public enum HOD_ShowDentsOptions { hodsdoShow }
        public enum HOD_ShowEllipseOptions { hodseoCrossHairs }
        public enum HOD_ShowNormalizedRegionData { None }
        public enum HOS_CircleDefectsOptions { OVERLAY }
        public enum HOS_OvalSpeedScaling { _1X }
        public enum HOS_ShowEllipseOptions { _SHOWALLEDGES }
        public enum HOS_ShowScratchesOptions { SHOW_LG }
        /// <summary>
        /// These are plain sequential values 0..9, not bits, so they are used one at a time. OR-ing
        /// two gives another member: Edit (1) | TransmitEditData (2) = 3, which is
        /// POLICY_UPDATE_AND_SAVE.
        /// </summary>
        public enum InspectionMessageModifiers { SETUP_DEFAULT, Edit, TransmitEditData, POLICY_UPDATE_AND_SAVE, DoPaintinit, EditInspection, NewRecreate, New, Run, Inspection_Insert }
        public enum LR_NeckringOrientation { Horizontal }
        public enum LR_ReportingMode { UseCenter, UseBoth }
        public enum LR_SearchTechnique { FurthestOutFeature, ClosestInFeature }
        public enum ME_ReportingMode { E_ShowMeasure_Avg, E_ShowMeasure_Min, E_ShowMeasure_Max, ShowOriginal }
        /// <summary>
        /// E_ME_SHOW_ALL is 0 and ShowSelectedMeasures is 5. E_ME_SHOW_NONE is 4, not the zero
        /// value.
        /// </summary>
        public enum MeasureLocationsSelection { E_ME_SHOW_ALL, E_ME_SHOW_AVERAGE, E_ME_SHOW_MINIMUM, E_ME_SHOW_MAXIMUM, E_ME_SHOW_NONE, ShowSelectedMeasures }
        /// <summary>
        /// None is the last member (2), so a zeroed value is MultipleRegionsMeasured, not None.
        /// </summary>
        public enum MeasurementRegions { MultipleRegionsMeasured, FirstRegionMeasured, None }
        /// <summary>
        /// kWindow is 2, after the circle (0) and rectangle (1) region types.
        /// </summary>
        public enum PD_RegionType { ePD_RegionType_Circle, ePD_RegionType_Rectangle, kWindow }
        public enum PD_ReportMode { ePD_ReportMode_Simple, DISABLED }
        public enum PM_OrientAnalysisSelected {  }
        public enum PassFail { _Fail }
        public enum PatternReportMode {  }
        public enum PerimeterType { PERIMETERTYPE_EXTERNAL }
        public enum RegionSearchDirection { Inward }
        /// <summary>
        /// _Default_Ribbon is the member with value 2, while default(RibbonStyle) is Continuous
        /// (0).
        /// </summary>
        public enum RibbonStyle { Continuous, Gap, _Default_Ribbon }
        public enum SD_GaussianDerivative { enZero }
        public enum SD_GaussianSize { enSizeFull }
        public enum SD_LightingTechnique { NonOverlapping }
        public enum SD_RegionDiagnostic { enNone }
        public enum SampleMethod { Average }
        public enum SampleScale { Sampling_1_1 }
        /// <summary>
        /// None is 0 and the default; MatchOuterEdge is 3.
        /// </summary>
        public enum StretchTechnique { None, Percentile, Fixed, MatchOuterEdge }
        public enum TE_CorrectionMode { HighlightAll }
        public enum TE_DeviationType { MaximumAbsoluteAmplitude, Nominal }
        public enum TE_TemplateSource { Inspection }
        public enum TemplateEnhancementMode { Production }
        /// <summary>
        /// OUTWARD is 0 and the default, and INWARD is 1.
        /// </summary>
        public enum VectorDirection { OUTWARD, INWARD }
        public enum XFilterSize { FilterWidth_9 }
        public enum YFilterSize { FilterHeight_9 }
    }

    /// <summary>
    /// These three sit directly in RemoteClassLib rather than inside InspectionUpdateCommands, so
    /// they are named without the class prefix.
    /// </summary>
    public enum PolarResolution { _128bits }
    public enum PatternRegionType { PATTERN__UNDEFINED }
    public enum TemplateRegionTypeNoPoly { NormalRegion }
}
