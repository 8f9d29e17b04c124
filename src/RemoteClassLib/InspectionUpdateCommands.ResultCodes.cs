/*
 * Declares one [Flags] enum per inspection type for the engine's status codes, inside the partial
 * static class that also holds the update enums. The result classes' InspectionStatus fields carry
 * these values. A code is tested bit by bit, as in (code & FR_Tilt) != 0. Several enums add alias
 * names that share a value with a bit or with zero, so either name compares equal. Test for
 * success with == rather than HasFlag, because HasFlag of a zero value is true for every code.
 */
using System;

// The result codes that the engine reports for each inspection type: Success is 0, each fault
// its own bit, so that InspectionResultCodeInterpreter can name every fault set in a code.
namespace RemoteClassLib {
    public unsafe static partial class InspectionUpdateCommands {
        /// <summary>
        /// The bits run 0..10, the highest being 1 &lt;&lt; 10 = 1024. For example, a code of 65 is
        /// BCR_Fail (1) | BCR_RegisterFailed (64).
        /// </summary>
        [Flags]
        public enum BMIDCorrResultCodes {
            BCR_Success = 0,
            BCR_Fail = 1 << 0,
            BCR_RegionFOVError = 1 << 1,
            BCR_OutOfMemory = 1 << 2,
            BCR_TemplateLoadFailed = 1 << 3,
            BCR_PreprocessFailed = 1 << 4,
            BCR_PreviousRegisterFailed = 1 << 5,
            BCR_RegisterFailed = 1 << 6,
            BCR_RotationStoN = 1 << 7,
            BCR_TranslationStoN = 1 << 8,
            BCR_SeparationRatio = 1 << 9,
            BCR_ThisIDRejected = 1 << 10
        }

        /// <summary>
        /// The first seven bits sit where the BMIDCorr ones do. ANCR_ThisIDRejected, however, is 1
        /// &lt;&lt; 9 (512), where BCR_ThisIDRejected is 1 &lt;&lt; 10, so raw values cannot be
        /// carried between the two enums.
        /// </summary>
        [Flags]
        public enum AlphaNumCorrResultCodes {
            ANCR_Success = 0,
            ANCR_Fail = 1 << 0,
            ANCR_RegionFOVError = 1 << 1,
            ANCR_OutOfMemory = 1 << 2,
            ANCR_TemplateLoadFailed = 1 << 3,
            ANCR_PreprocessFailed = 1 << 4,
            ANCR_PreviousRegisterFailed = 1 << 5,
            ANCR_RegisterFailed = 1 << 6,
            ANCR_Strength = 1 << 7,
            ANCR_Margin = 1 << 8,
            ANCR_ThisIDRejected = 1 << 9
        }

        /// <summary>
        /// For example, a code of 5 is BR_Fail (1) | BR_NoCode (4).
        /// </summary>
        [Flags]
        public enum BarcodeResultCodes {
            BR_Success = 0,
            BR_Fail = 1 << 0,
            BR_FOV = 1 << 1,
            BR_NoCode = 1 << 2,
            BR_WrongCode = 1 << 3
        }

        [Flags]
        public enum CodeReaderResultCodes {
            CRR_Success = 0,
            CRR_Fail = 1 << 0,
            CRR_FOV = 1 << 1
        }

        [Flags]
        public enum SplitDetectionResultCodes {
            SDR_Success = 0,
            SDR_Fail = 1 << 0,
            SDR_FOV = 1 << 1,
            SDR_HasDefect = 1 << 2,
            SDR_NoHalcon = 1 << 3
        }

        /// <summary>
        /// Uses the same bit positions as SplitDetectionResultCodes, so a numeric cast maps each
        /// name to its counterpart at the same bit.
        /// </summary>
        [Flags]
        public enum SplitDetection_NL_ResultCodes {
            SDR_Success = 0,
            SDR_NL_Fail = 1 << 0,
            SDR_NL_FOV = 1 << 1,
            SDR_NL_HasDefect = 1 << 2,
            SDR_NL_NoHalcon = 1 << 3
        }

        /// <summary>
        /// The three area bits (4, 8, 16) are separate from HOS_HasDefect (32), so a code may carry
        /// any mix of them.
        /// </summary>
        [Flags]
        public enum HALCON_OvalScratch_ResultCodes {
            HOS_Success = 0,
            HOS_Fail = 1 << 0,
            HOS_FOV = 1 << 1,
            HOS_HasFlangeDefect = 1 << 2,
            HOS_HasWallDefect = 1 << 3,
            HOS_HasPanelDefect = 1 << 4,
            HOS_HasDefect = 1 << 5,
            HOS_NoHalcon = 1 << 6
        }

        /// <summary>
        /// HOD_NoEnabledAreas takes bit 2, so HOD_HasFlangeDefect is 8 where HOS_HasFlangeDefect is
        /// 4. Codes from the two enums differ at these bits.
        /// </summary>
        [Flags]
        public enum HALCON_OvalDent_ResultCodes {
            HOD_Success = 0,
            HOD_Fail = 1 << 0,
            HOD_FOV = 1 << 1,
            HOD_NoEnabledAreas = 1 << 2,
            HOD_HasFlangeDefect = 1 << 3,
            HOD_HasWallDefect = 1 << 4,
            HOD_HasPanelDefect = 1 << 5,
            HOD_NoHalcon = 1 << 6
        }

        [Flags]
        public enum HALCON_OvalDent_V2_ResultCodes {
            HODV2_Success = 0,
            HODV2_Fail = 1 << 0,
            HODV2_FOV = 1 << 1,
            HODV2_HasDefect = 1 << 2,
            HODV2_NoHalcon = 1 << 3
        }

        [Flags]
        public enum LockingRingResultCodes {
            LRR_Success = 0,
            LRR_Fail = 1 << 0,
            LRR_Tilt = 1 << 1,
            LRR_BlackImage = 1 << 2,
            LRR_NoObject = 1 << 3,
            LRR_FOVFailed = 1 << 4
        }

        [Flags]
        public enum FinishResultCodes {
            FR_Success = 0,
            FR_Fail = 1 << 0,
            FR_FOVFailed = 1 << 1,
            FR_BlackImage = 1 << 2,
            FR_NoObject = 1 << 3,
            FR_NoTop = 1 << 4,
            FR_Side1Error = 1 << 5,
            FR_Side2Error = 1 << 6,
            FR_Tilt = 1 << 7,
            /// <summary>
            /// FR_NoErrors is an alias of 0. HasFlag(FR_NoErrors) is true for every code, so
            /// compare with == to detect no errors.
            /// </summary>
            FR_NoErrors = FR_Success
        }

        [Flags]
        public enum FeatureResultCodes {
            FRR_Success = 0,
            FRR_Fail = 1 << 0,
            FRR_FOVFailed = 1 << 1,
            FRR_AreaFailed = 1 << 2,
            FRR_NoPixels = 1 << 3,
            FRR_CountFailed = 1 << 4,
            FRR_NoClusters = 1 << 5,
            FRR_PassWarning = 1 << 6,
            /// <summary>
            /// The aliases share values with bits: Pass is 0, PassWarn is 64 and AreaError is 4. A
            /// code of 64 holds only the warning bit.
            /// </summary>
            Pass = FRR_Success, PassWarn = FRR_PassWarning, AreaError = FRR_AreaFailed
        }

        [Flags]
        public enum ColorDotCorrResultCodes {
            CDCR_Fail = 1 << 0,
            CDCR_FoundColorDot = 1 << 1,
            CDCR_ThisIDRejected = 1 << 2,
            CDCR_NoDotFeatureFailed = 1 << 3,
            CDCR_NoDotFeatureMustAllowZero = 1 << 4,
            CDCR_NoDotFeatureMustRunBefore = 1 << 5
        }

        [Flags]
        public enum CenterlineResultCodes {
            CLR_Success = 0,
            CLR_Fail = 1 << 0,
            CLR_FOVFailed = 1 << 1,
            CLR_CentroidFailed = 1 << 2,
            CLR_R1Failed = 1 << 3,
            CLR_R2Failed = 1 << 4,
            CLR_ShapeFailed = 1 << 5,
            /// <summary>
            /// The aliases give alternative names: Result_Not_Valid is CLR_Fail (1) and ShapeError
            /// is CLR_ShapeFailed (32).
            /// </summary>
            Centerline_LocateSuccess = CLR_Success, Result_Not_Valid = CLR_Fail, ShapeError = CLR_ShapeFailed
        }

        [Flags]
        public enum CenterOfMassResultCodes {
            COM_Success = 0,
            COM_Fail = 1 << 0,
            COM_CenterFailed = 1 << 1,
            COM_CentroidFailed = 1 << 2,
            COM_EdgesFailed = 1 << 3,
            COM_QualifiedEdges = 1 << 4,
            COM_UsingWarningLimits = 1 << 5,
            /// <summary>
            /// UsingWarningLimits is the same bit as COM_UsingWarningLimits (32), so either name
            /// tests it.
            /// </summary>
            Success = COM_Success, UsingWarningLimits = COM_UsingWarningLimits
        }

        [Flags]
        public enum HoughResultCodes {
            HR_Success = 0,
            HR_Fail = 1 << 0,
            HR_EdgesFailed = 1 << 1,
            HR_StrengthFailed = 1 << 2,
            /// <summary>
            /// The descriptive names alias the bits. For example, Fail_NotEnoughEdges equals
            /// HR_EdgesFailed (2), and Fail_CenterStrengthToLow equals HR_StrengthFailed (4).
            /// </summary>
            Pass = HR_Success, Fail_General = HR_Fail, Fail_NotEnoughEdges = HR_EdgesFailed, Fail_CenterStrengthToLow = HR_StrengthFailed
        }

        [Flags]
        public enum RadialEdgeResultCodes {
            RE_Success = 0,
            RE_Fail = 1 << 0,
            RE_EdgesFailed = 1 << 1,
            RE_QualifiedEdges = 1 << 2,
            RE_RadiusFailed = 1 << 3,
            /// <summary>
            /// SUCCESS is another name for RE_Success (0).
            /// </summary>
            SUCCESS = RE_Success
        }

        [Flags]
        public enum ShapeCheckResultCodes {
            SCR_Success = 0,
            SCR_Fail = 1 << 0,
            SCR_AreaFailed = 1 << 1,
            SCR_ShapeDeviationFailed = 1 << 2,
            SCR_VerticeDeviation1Failed = 1 << 3,
            SCR_VerticeDeviation2Failed = 1 << 4
        }

        [Flags]
        public enum DistanceResultCodes {
            /// <summary>
            /// Bits 1..6 describe the first end point and bits 7..12 the second, each name shifted
            /// by six. For example, DR_NotFound1 is 32 and DR_NotFound2 is 32 &lt;&lt; 6 = 2048. A
            /// code of 2049 is DR_Fail | DR_NotFound2. The limit bits follow at 13..16, up to
            /// 65536.
            /// </summary>
            DR_Success = 0,
            DR_Fail = 1 << 0,
            DR_Attached1Failed = 1 << 1,
            DR_FailDetails1Mask = 1 << 2,
            DR_NotSet1 = 1 << 3,
            DR_Disabled1 = 1 << 4,
            DR_NotFound1 = 1 << 5,
            DR_ProvidesNoLocation1 = 1 << 6,
            DR_Attached2Failed = 1 << 7,
            DR_FailDetails2Mask = 1 << 8,
            DR_NotSet2 = 1 << 9,
            DR_Disabled2 = 1 << 10,
            DR_NotFound2 = 1 << 11,
            DR_ProvidesNoLocation2 = 1 << 12,
            DR_MaxError = 1 << 13,
            DR_MaxWarning = 1 << 14,
            DR_MinError = 1 << 15,
            DR_MinWarning = 1 << 16
        }

        [Flags]
        public enum AngleResultCodes {
            /// <summary>
            /// AR_NeedsTwoPoints takes bit 1, so the first source's bits are 2..7 and the second's
            /// are 8..12. The limit bits still start at 13, as in DistanceResultCodes.
            /// </summary>
            AR_Success = 0,
            AR_Fail = 1 << 0,
            AR_NeedsTwoPoints = 1 << 1,
            AR_Attached1Failed = 1 << 2,
            AR_FailDetails1Mask = 1 << 3,
            AR_NotSet1 = 1 << 4,
            AR_Disabled1 = 1 << 5,
            AR_NotFound1 = 1 << 6,
            AR_NoSource1 = 1 << 7,
            AR_Attached2Failed = 1 << 8,
            AR_NotSet2 = 1 << 9,
            AR_Disabled2 = 1 << 10,
            AR_NotFound2 = 1 << 11,
            AR_NoSource2 = 1 << 12,
            AR_MaxError = 1 << 13,
            AR_MaxWarning = 1 << 14,
            AR_MinError = 1 << 15,
            AR_MinWarning = 1 << 16
        }

        [Flags]
        public enum ClosureAngleResultCodes {
            /// <summary>
            /// Uses the same bit positions as DistanceResultCodes, with ProvidesNoAngle in place of
            /// ProvidesNoLocation. For example, CAR_MinError is 1 &lt;&lt; 15 = 32768.
            /// </summary>
            CAR_Success = 0,
            CAR_Fail = 1 << 0,
            CAR_Attached1Failed = 1 << 1,
            CAR_FailDetails1Mask = 1 << 2,
            CAR_NotSet1 = 1 << 3,
            CAR_Disabled1 = 1 << 4,
            CAR_NotFound1 = 1 << 5,
            CAR_ProvidesNoAngle1 = 1 << 6,
            CAR_Attached2Failed = 1 << 7,
            CAR_FailDetails2Mask = 1 << 8,
            CAR_NotSet2 = 1 << 9,
            CAR_Disabled2 = 1 << 10,
            CAR_NotFound2 = 1 << 11,
            CAR_ProvidesNoAngle2 = 1 << 12,
            CAR_MaxError = 1 << 13,
            CAR_MaxWarning = 1 << 14,
            CAR_MinError = 1 << 15,
            CAR_MinWarning = 1 << 16
        }

        [Flags]
        public enum MeasureExtractResultCodes {
            MER_Success = 0,
            MER_Fail = 1 << 0,
            MER_FOV = 1 << 1,
            MER_MissedEdges = 1 << 2,
            MER_NoEdges = 1 << 3,
            MER_Corrupted = 1 << 4,
            /// <summary>
            /// E_ME_ResultCORRUPTED equals MER_Corrupted (16), and E_ME_ResultOK equals 0.
            /// </summary>
            E_ME_ResultOK = MER_Success, E_ME_ResultCORRUPTED = MER_Corrupted
        }

        [Flags]
        public enum LabelSkewExtractResultCodes {
            LSER_Success = 0,
            /// <summary>
            /// Unlike most enums here, bit 0 is LSER_Using2Regions and LSER_Fail sits at bit 4
            /// (16). A test for the general failure bit must use LSER_Fail, not the value 1.
            /// </summary>
            LSER_Using2Regions = 1 << 0,
            LSER_FailMask = 1 << 1,
            LSER_InvalidResultsMaskR1 = 1 << 2,
            LSER_InvalidResultsMaskR2 = 1 << 3,
            LSER_Fail = 1 << 4,
            LSER_FOV = 1 << 5,
            LSER_LabelConsistencyError = 1 << 6,
            LSER_LabelConsistencyWarning = 1 << 7,
            LSER_NoEdgesR1 = 1 << 8,
            LSER_MissedEdgesR1 = 1 << 9,
            LSER_NoEdgesR2 = 1 << 10,
            LSER_MissedEdgesR2 = 1 << 11
        }

        [Flags]
        public enum FillHeightResultCodes {
            FHR_Success = 0,
            FHR_Fail = 1 << 0,
            FHR_FOV = 1 << 1,
            FHR_NoReferenceEdges = 1 << 2,
            FHR_NoFillEdges = 1 << 3,
            FHR_ReferenceMissedEdges = 1 << 4,
            FHR_FillMissedEdges = 1 << 5,
            /// <summary>
            /// The high and low error and warning bits are 64, 128, 256 and 512; the ambient bits
            /// follow at 1024 and 2048.
            /// </summary>
            FHR_FillHighError = 1 << 6,
            FHR_FillLowError = 1 << 7,
            FHR_FillHighWarning = 1 << 8,
            FHR_FillLowWarning = 1 << 9,
            FHR_FillAmbientLow = 1 << 10,
            FHR_FillAmbientHigh = 1 << 11
        }

        [Flags]
        public enum FillHeightSegResultCodes {
            FHSR_Success = 0,
            FHSR_Fail = 1 << 0,
            /// <summary>
            /// FHSR_NoReference takes bit 1 and FHSR_FOV bit 2, the reverse of
            /// FillHeightResultCodes, where FHR_FOV is bit 1.
            /// </summary>
            FHSR_NoReference = 1 << 1,
            FHSR_FOV = 1 << 2,
            FHSR_FillHighError = 1 << 3,
            FHSR_FillLowError = 1 << 4,
            FHSR_FillHighWarning = 1 << 5,
            FHSR_FillLowWarning = 1 << 6,
            FHSR_OverFillError = 1 << 7,
            FHSR_UnderFillError = 1 << 8
        }

        [Flags]
        public enum TemplateMatchResultCodes {
            TMR_Success = 0,
            TMR_Fail = 1 << 0,
            TMR_OutOfMemory = 1 << 1,
            TMR_PreviousRegisterFailed = 1 << 2,
            TMR_TemplateLoadFailed = 1 << 3,
            TMR_PreprocessFailed = 1 << 4,
            TMR_RegisterFailed = 1 << 5,
            /// <summary>
            /// TMR_RegionFOVError is 1 &lt;&lt; 6 (64) and TMR_PreviousRegisterFailed is 4. These
            /// bits are ordered differently from the BCR ones, so codes must be read with their own
            /// enum.
            /// </summary>
            TMR_RegionFOVError = 1 << 6,
            TMR_HorizontalCorrection = 1 << 7,
            TMR_VerticalCorrection = 1 << 8,
            TMR_ImageScale = 1 << 9,
            TMR_TranslationStoN = 1 << 10,
            TMR_RotationStoN = 1 << 11,
            TMR_ScaleStoN = 1 << 12
        }

        [Flags]
        public enum PatternResultCodes {
            PRC_Success = 0,
            PRC_Fail = 1 << 0,
            PRC_PreprocessFailed = 1 << 1,
            PRC_SeedLoadFailed = 1 << 2,
            PRC_PatternCreateFailed = 1 << 3,
            PRC_IncorrectPatterns = 1 << 4,
            PRC_RegisterFailed = 1 << 5,
            PRC_RegionFOVError = 1 << 6,
            /// <summary>
            /// The bits run 0..7; PRC_PatternStrength is the highest at 128.
            /// </summary>
            PRC_PatternStrength = 1 << 7
        }

        [Flags]
        public enum PatternDifferenceResultCodes {
            PDRC_Success = 0,
            PDRC_Fail = 1 << 0,
            PDRC_PreprocessFailed = 1 << 1,
            PDRC_SeedLoadFailed = 1 << 2,
            PDRC_TemplatesLoadFailed = 1 << 3,
            PDRC_PatternCreateFailed = 1 << 4,
            PDRC_RegisterFailed = 1 << 5,
            PDRC_RegionFOVError = 1 << 6,
            PDRC_DefectFound = 1 << 7,
            PDRC_NotSupported = 1 << 8,
            /// <summary>
            /// The alias PD_ALGORITHM_AND_PRODUCT_LEVEL_NOT_SUPPORTED equals PDRC_NotSupported
            /// (256). PatternFailureMask ORs bits 0..6 into 127, so PDRC_DefectFound (128) and
            /// PDRC_NotSupported (256) fall outside it: 384 &amp; 127 = 0.
            /// </summary>
            PD_SUCCESS = PDRC_Success, PD_ALGORITHM_AND_PRODUCT_LEVEL_NOT_SUPPORTED = PDRC_NotSupported,
            /// <summary>The codes of a pattern that could not be found (not of defects found).</summary>
            PatternFailureMask = PDRC_Fail | PDRC_PreprocessFailed | PDRC_SeedLoadFailed | PDRC_TemplatesLoadFailed | PDRC_PatternCreateFailed | PDRC_RegisterFailed | PDRC_RegionFOVError
        }
    }
}
