/*
 * Decodes the integer result code that an inspection reports into an ordered list of Description
 * lines, each pairing a message with a severity. Callers start at one of the two public
 * GetResultDescriptions overloads. The first builds typed Args from a DDBResultsInfo record and
 * passes them to the second. The second switches on the inspection type and hands the code to one
 * private Show*Results decoder; only the fill height, fill height segmented and if/else decoders
 * also receive the arguments. Most decoders cast the code to that type's flag enum and return a
 * single Info Success line on an exact match; otherwise they add lines for the flags that are set,
 * in a fixed order. Warning lines for limits that are being approached also depend on the shared
 * static WarningsOption._Enabled, which is read at decode time. Types that are not decoded,
 * unknown types and bit patterns that match no tested flag all give an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Selmerix.Localization;

using Misc;
using Misc.Intellispec;
using Text = Misc.Text;

namespace RemoteClassLib
{
    /// <summary>
    /// Turns inspection result codes into ordered lists of messages. Within each decoder the order
    /// of checks is the order in which the lines are shown.
    /// </summary>
    public class InspectionResultCodeInterpreter
    {
        /// <summary>
        /// One message line for the user, together with its severity.
        /// </summary>
        public class Description
        {
            /// <summary>
            /// Severity of one line. The decoders use Info for the Success line and for notes that
            /// explain another line, Warning for limits that are being approached and for a few
            /// downgraded conditions, and Error for every line that explains a failure.
            /// </summary>
            public enum Kind
            {
                /// <summary>
                /// Error is the first member and has no explicit value, so it is 0. That also makes
                /// it the value a default Kind holds.
                /// </summary>
                Error,
                Warning,
                Info,
            }
            /// <summary>
            /// Tells what the message means and whether it should be a warning, error or information
            /// </summary>
            public Kind _Kind;

            /// <summary>
            /// Descriptive message about the result code
            /// </summary>
            public Msg _Msg;

            /// <summary>
            /// Without an explicit kind a message is an error, matching the implicit conversion
            /// below.
            /// </summary>
            public Description(Msg msg)
            {
                // The message is stored as given. This constructor does not check msg for null.
                _Msg = msg;
                _Kind = Kind.Error;
            }

            /// <summary>
            /// Decoders use this form for every Info and Warning line. They also use it where the
            /// severity is chosen at run time, as in the overfill and underfill lines of the
            /// fill-height decoders.
            /// </summary>
            public Description(Msg msg, Kind kind)
            {
                _Msg = msg;
                _Kind = kind;
            }

            /// <summary>
            /// This lets decoders add a Msg straight into a result list, where it becomes an error.
            /// Warnings and info must be wrapped explicitly.
            /// </summary>
            public static implicit operator Description(Msg msg)
            {
                // Each conversion builds a new Description, so two list entries made from the same
                // Msg are separate objects.
                return new Description(msg, Kind.Error);
            }
        }
        /// <summary>
        /// Typed extra data that some decoders need beyond the result code. Each decoder casts the
        /// first argument to the type it expects.
        /// </summary>
        public abstract class Args
        {
            /// <summary>
            /// Can be used when no optional arguments are specified
            /// </summary>
            public static Args[] Empty { get { return new Args[0]; } }

            /// <summary>
            /// Builds the optional arguments for the decoders from the extra result data. Only the
            /// two fill-height types read it; every other type, known or not, gets an empty array.
            /// </summary>
            public static Args[] FromDDBResultsInfo(InspectionUpdateCommands.InspectionTypeDef inspectionType, DDBResultsInfo info)
            {
                // Only the two fill-height cases return anything other than Empty; the other
                // groups exist for readability and do not change the result. A new inspection type
                // that needs extra data needs a case here and a matching 'as' cast in its decoder.
                // Without both, its decoder silently falls back to the wording it uses when no
                // arguments are given.
                switch (inspectionType)
                {
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_PolygonRegion:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_CircleRingRegion:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_RectangleRegion:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_AdaptiveRegion:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_DualRectanglesRegion:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_CylindricalRegion:
                    {
                        // Regions get no arguments. Their decoder, ShowDefaultRegionResults, does
                        // not even take a result code.
                        return Empty;
                    }

                    case InspectionUpdateCommands.InspectionTypeDef.ITD_PowerEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_AbsDiffEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ClippingEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorDistanceEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MaxEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MinEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_SubtractBiasEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_StretchGrayshadesEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_BinaryEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorExtractionEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorLABEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorReplaceEnhancement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_SmoothingFilterEnhancement:
                    {
                        // Enhancements likewise decode without arguments, through
                        // ShowDefaultEnhancementResults.
                        return Empty;
                    }

                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightSegmentedAlgorithm:
                    {
                        // The segmented decoder reads the bits of _InspectionSpecific2 only when
                        // its gate bit is set.
                        return FillHeightSegmented.FromDDBResultsInfo(info);
                    }

                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightAlgorithm:
                    {
                        // The factory builds a plain FillHeight and never a FillHeightWithParams.
                        // On this path RejectOnOverfill is therefore never available, and the
                        // ambient-low overfill line in ShowFillHeightResults stays an error.
                        return FillHeight.FromDDBResultsInfo(info);
                    }

                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightHFAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightXRayAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_AmbientAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ContrastAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MeasurementAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_EmptyPocketAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_LightMeterAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_DistributionAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MassCompareAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MassEmptyPocketAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_NylonDetection:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_LimitCheckAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_LabelSkewExtractAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MeasureExtractAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ShapeCheckAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureDetectAlgorithm:

                    case InspectionUpdateCommands.InspectionTypeDef.ITD_BarcodeAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_CodeReaderAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_BMIDCorrelation:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureCorrelation:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorDotCorrelation:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_AlphaNumericCorrelation:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OCRCorrelation:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_SplitDetectionAlgorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_SplitDetection_NL_Algorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OvalScratch_Algorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OvalDent_Algorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OvalDent_V2_Algorithm:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FinishRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_DistanceMeasurement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_AngleMeasurement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_ClosureAngleMeasurement:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_LockingRingRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_MeasureExtractRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_BarcodeRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HoughRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_RadialEdgeRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_CenterOfMassRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_CenterlineRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_PatternRegistration:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_PatternDifference:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateOrient:
                    case InspectionUpdateCommands.InspectionTypeDef.ITD_PMOrient:
                    {
                        // Every algorithm, correlation, measurement, registration and orientation
                        // type listed here decodes from the result code alone, so an empty
                        // argument array is enough.
                        return Empty;
                    }

                    default:
                    {
                        // ITD_IfElseLogicalOperation has no case above and lands here. When the
                        // if/else decoder is reached through the DDBResultsInfo overload, it
                        // therefore never gets missing ids or input names: it shows the
                        // unspecified placeholder and only the header for late inputs.
                        return Empty;
                    }
                }
            }

            /// <summary>
            /// Carries the details behind the IfElse InputNotFound and InputIsAfter flags.
            /// </summary>
            public class IfElse : Args
            {
                /// <summary>
                /// Specific Ids of the missing inputs
                /// </summary>
                public int[] idsMissingInputs;
                /// <summary>
                /// The names of the inputs that are taken after IfElse is to take place
                /// </summary>
                public string[] InputsAfter;
            }
            /// <summary>
            /// Carries whether container or bottle wording applies, and which overfill/underfill
            /// limits are shown as info only.
            /// </summary>
            public class FillHeightSegmented : Args
            {
                /// <summary>
                /// true == BottleFillLevels ; false == ContainerFillLevel
                /// </summary>
                public bool DoBottleFillLevel;

                /// <summary>
                /// Why ignore a limit?  When the system is set to No-Child masters it cannot do anything to correct for fluctuations of fill levels, therefore the user should configure the system to IGNORE a limit.
                /// </summary>
                public InspectionUpdateCommands.LimitSides IgnoredLimits;

                /// <summary>
                /// Hides the base factory so the call can be made without an inspection type.
                /// </summary>
                new public static Args[] FromDDBResultsInfo(DDBResultsInfo info)
                {
                    // Bit 0 says whether the rest of the field is meaningful. Without it, bit 1 is
                    // not read and no arguments are produced.
                    bool DoLookForNoChildProperty = (info._InspectionSpecific2 & 0x00000001) == 0x00000001;
                    // Example: _InspectionSpecific2 = 3 gives one record with DoBottleFillLevel
                    // true, and 1 gives DoBottleFillLevel false. A value of 2 has the gate bit
                    // clear, so the method returns Empty and bit 1 is ignored.
                    if (DoLookForNoChildProperty)
                    {
                        // The record built here always carries IgnoredLimits None, so on this path
                        // neither the overfill line nor the underfill line is ever downgraded to
                        // Info. Only callers that build a FillHeightSegmented themselves can set
                        // IgnoredLimits.
                        return new FillHeightSegmented[]
                        {
                            new FillHeightSegmented
                            {
                                // Bit 1 set means bottle fill level; clear means container fill
                                // level.
                                DoBottleFillLevel = (info._InspectionSpecific2 & 0x00000002) == 0x00000002,
                                IgnoredLimits = InspectionUpdateCommands.LimitSides.None,
                            },
                        };
                    }
                    else
                    {
                        // When the segmented decoder receives Empty, it gets no argument and uses
                        // the combined "too high or too low" wording.
                        return Empty;
                    }
                }
            }
            /// <summary>
            /// Carries the level-versus-clearance choice and the missed-edge counts unpacked from
            /// the firmware field.
            /// </summary>
            public class FillHeight : Args
            {
                /// <summary>
                /// True = FillLevel; False = BottomClearance
                /// </summary>
                public bool DoBottleFillLevel;
                /// <summary>
                /// (as expected) The 'edges' in the reference (A region) that __MISSED__ the search threshold
                /// </summary>
                public int MissedReferenceEdges;
                /// <summary>
                /// (as expected) The 'edges' in the TopFill (B region) that __MISSED__ the search threshold
                /// </summary>
                public int MissedFillTopEdges;
                /// <summary>
                /// (as expected) The 'edges' in the BottomFill (C region) that __MISSED__ the search threshold
                /// </summary>
                public int MissedFillBottomEdges;

                /// <summary>
                /// Unpacks the firmware bit field; see the layout notes on each step.
                /// </summary>
                new public static Args[] FromDDBResultsInfo(DDBResultsInfo info)
                {
                    // The field is copied into a local int, so the shifts below change only this
                    // copy and leave info untouched.
                    int bitfield = info._InspectionSpecific2;
                    // A zero field means no layout was sent at all. The method then returns Empty,
                    // not a record with all counts at zero.
                    bool IsFirmwareStyle = bitfield != 0;
                    if (IsFirmwareStyle)
                    {
                        // The low bit picks the layout, and only layout 0 is read. A value of 1
                        // there, or any layout not handled below, falls through to Empty, so the
                        // caller shows generic fill messages.
                        int FormatBit = bitfield & 0x00000001; //read 1 bit
                        // Everything from here on counts from the bit after the format bit, so bit
                        // positions below are one higher than the shift totals suggest.
                        bitfield = bitfield >> 1;
                        // Only layout 0 is decoded. Tracing 1577986, the value from the example
                        // below: the format bit is 0 and the next bit is 1 (bottom clearance).
                        // Reference then reads 5, the top count reads 3 and the bottom count reads
                        // 0. The resulting record has DoBottleFillLevel false.
                        if (FormatBit == 0)
                        {
                            // This is original bit 1: 0 means fill level, 1 means bottom
                            // clearance.
                            int UseBottomClearance = bitfield & 0x00000001; //read 1 bit
                            // The jump skips the bottom-clearance bit and eight unused bits
                            // (original bits 2..9), so Reference starts at original bit 10.
                            bitfield = bitfield >> 9; //jump 9 bits
                            // Each count is 9 bits wide, giving a range of 0..511.
                            int Reference = bitfield & 0x000001FF; //read bits, add value to results
                            // Drops the nine Reference bits, so the top-fill count moves down to
                            // bit 0.
                            bitfield = bitfield >> 9; //jump 9 bits
                            // Top-fill misses sit at original bits 19..27. Example: bottom
                            // clearance set, Reference 5 and top misses 3 give 2 + (5 << 10) + (3
                            // << 19) = 1577986.
                            int FillMissedTop = bitfield & 0x000001FF; //read bits, add value to results
                            // Drops the nine top-fill bits. What remains starts at original bit
                            // 28.
                            bitfield = bitfield >> 9; //jump 9 bits
                            // Only original bits 28..31 remain in a 32-bit int, so this count uses
                            // at most 4 real bits. Because >> on int is arithmetic, a set sign bit
                            // fills the upper mask bits with ones.
                            int FillMissedBottom = bitfield & 0x000001FF; //read bits, add value to results

                            // The sense is inverted here. The field stores a bottom-clearance
                            // flag, while the record stores whether fill level applies, so a
                            // cleared bit 1 means fill level.
                            bool IsBottleFillLevel = UseBottomClearance == 0;

                            // The result is a one-element array, because the decoders read only
                            // optionalArgs[0].
                            return new FillHeight[]
                            {
                                new FillHeight
                                {
                                    // ShowFillHeightResults reads this flag to choose between the
                                    // normal and the swapped high/low wording.
                                    DoBottleFillLevel   = IsBottleFillLevel,
                                    MissedReferenceEdges= Reference,
                                    MissedFillTopEdges  = FillMissedTop,
                                    MissedFillBottomEdges=FillMissedBottom,
                                },
                            };
                        }
                    }
                    // Reached both for a zero field and for a field whose format bit is set.
                    return Empty;
                }
            }

            /// <summary>
            /// Adds the overfill rejection setting. When it is off, the ambient-low overfill
            /// message is downgraded to a warning.
            /// </summary>
            public class FillHeightWithParams : FillHeight
            {
                /// <summary>
                /// True == Fill overfill results.
                /// False == Only reconds fill underfill results
                /// </summary>
                public bool RejectOnOverfill;
            }
        }
        #region show*Results() : InspectionUpdateCommands
        /// <summary>
        /// Ambient has no decodable flags; the empty list means nothing to show, not success.
        /// </summary>
        static private List<Description> ShowAmbientResults(int specificResultCode)
        {
            // A new empty list is returned on every call, whatever the code, so even a failing
            // ambient result shows no lines.
            return new List<Description>(0);
        }

        static private List<Description> ShowContrastResults(int specificResultCode)
        {
            // Contrast codes are not decoded. Every value, success or failure, returns an empty
            // list.
            return new List<Description>(0);
        }

        static private List<Description> ShowMeasurementResults(int specificResultCode)
        {
            // Measurement codes are not decoded either; the code value is ignored.
            return new List<Description>(0);
        }

        static private List<Description> ShowEmptyPocketResults(int specificResultCode)
        {
            // For empty pocket the code is ignored and nothing is listed.
            return new List<Description>(0);
        }

        static private List<Description> ShowLightMeterResults(int specificResultCode)
        {
            // For light meter no flags are decoded, and the list is always empty.
            return new List<Description>(0);
        }

        static private List<Description> ShowDistributionResults(int specificResultCode)
        {
            // For distribution the list is empty whatever the code.
            return new List<Description>(0);
        }

        static private List<Description> ShowMassCompareResults(int specificResultCode)
        {
            // For mass compare the list is always empty.
            return new List<Description>(0);
        }

        static private List<Description> ShowMassEmptyPocketResults(int specificResultCode)
        {
            // For mass empty pocket the list is always empty.
            return new List<Description>(0);
        }

        static private List<Description> ShowNylonDetectionResults(int specificResultCode)
        {
            // For nylon detection the list is always empty.
            return new List<Description>(0);
        }

        static private List<Description> ShowGenericSensorResults(int specificResultCode)
        {
            return new List<Description>(0);
        }

        static private List<Description> ShowLimitCheckResults(int specificResultCode)
        {
            // Limit check lists nothing. GetResultDescriptions also routes the fill height HF and
            // X-ray types here, so those types show no lines either.
            return new List<Description>(0);
        }

        static private List<Description> ShowPatternMatchOrientationResults(int specificResultCode)
        {
            // Reached only for ITD_PMOrient, and it lists nothing. Template orientation, by
            // contrast, decodes its flags through ShowTemplateMatchResults.
            return new List<Description>(0);
        }

        static private List<Description> ShowBMIDCorrelationResults(int specificResultCode)
        {
            // The int is reinterpreted as the flag enum without validation. Bits that match no
            // member are kept but never tested, so they add no lines.
            InspectionUpdateCommands.BMIDCorrResultCodes ResultCode = (InspectionUpdateCommands.BMIDCorrResultCodes)specificResultCode;
            // The success test is exact equality. Any extra bit sends the code to the flag checks,
            // and a code whose bits match no flag yields an empty list.
            if (ResultCode == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_Success)
            {
                // Success yields exactly one Info line and nothing else.
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                // Flags are tested independently, so several messages can appear for one code, in
                // this fixed order.
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_Fail) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_Fail)
                {
                    // When BCR_Fail is set, the general failure line comes first, ahead of the
                    // specific reasons.
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_RegionFOVError) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_RegionFOVError)
                {
                    // The region-not-fully-inside message is shared word for word with the
                    // alphanumeric, template and pattern decoders.
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_OutOfMemory) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_OutOfMemory)
                {
                    Results.Add(Msg.F(Str.Out_of_Memory.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_TemplateLoadFailed) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_TemplateLoadFailed)
                {
                    Results.Add(Msg.S(Str.Loading_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_PreprocessFailed) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_PreprocessFailed)
                {
                    Results.Add(Msg.S(Str.Preprocessing_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_PreviousRegisterFailed) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_PreviousRegisterFailed)
                {
                    Results.Add(Msg.S(Str.Previous_registration_failed_.TemplateMatch));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_RegisterFailed) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_RegisterFailed)
                {
                    Results.Add(Msg.S(Str.Registering_the_template_failed_.Dflt));
                }
                // Here rotation strength is tested before translation strength. The template
                // decoder tests them the other way round, so the same two lines appear in the
                // opposite order there.
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_RotationStoN) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_RotationStoN)
                {
                    Results.Add(Msg.S(Str.Orientation_strength_is_too_low_.TemplateRegistration));
                }
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_TranslationStoN) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_TranslationStoN)
                {
                    Results.Add(Msg.S(Str.Registration_strength_is_too_low_.TemplateRegistration));
                }
                // Separation ratio uses a BMID-specific message.
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_SeparationRatio) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_SeparationRatio)
                {
                    Results.Add(Msg.S(Str.Separation_ratio_is_too_low_.BMID));
                }
                // ThisIDRejected is tested last, so when it is set the rejection line ends the
                // list.
                if ((ResultCode & InspectionUpdateCommands.BMIDCorrResultCodes.BCR_ThisIDRejected) == InspectionUpdateCommands.BMIDCorrResultCodes.BCR_ThisIDRejected)
                {
                    Results.Add(Msg.S(Str.This_ID_is_to_be_rejected_.BMID));
                }

                // The list can be empty when the code is not an exact success and has none of the
                // tested flags set.
                return Results;
            }
        }

        static private List<Description> ShowAlphaNumericCorrelationResults(int specificResultCode)
        {
            // The checks match the BMID decoder up to the register check. After that,
            // ANCR_Strength and ANCR_Margin take the place of the rotation, translation and
            // separation checks.
            InspectionUpdateCommands.AlphaNumCorrResultCodes ResultCode = (InspectionUpdateCommands.AlphaNumCorrResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Fail) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_RegionFOVError) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_RegionFOVError)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_OutOfMemory) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_OutOfMemory)
                {
                    Results.Add(Msg.F(Str.Out_of_Memory.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_TemplateLoadFailed) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_TemplateLoadFailed)
                {
                    Results.Add(Msg.S(Str.Loading_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_PreprocessFailed) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_PreprocessFailed)
                {
                    Results.Add(Msg.S(Str.Preprocessing_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_PreviousRegisterFailed) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_PreviousRegisterFailed)
                {
                    Results.Add(Msg.S(Str.Previous_registration_failed_.TemplateMatch));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_RegisterFailed) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_RegisterFailed)
                {
                    Results.Add(Msg.S(Str.Registering_the_template_failed_.Dflt));
                }
                // The strength and margin lines pass literal backtick-prefixed strings to Msg.S
                // instead of Str table entries.
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Strength) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Strength)
                {
                    Results.Add(Msg.S("`Too weak."));
                }
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Margin) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_Margin)
                {
                    Results.Add(Msg.S("`Too close."));
                }
                // The rejection line reuses the BMID wording.
                if ((ResultCode & InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_ThisIDRejected) == InspectionUpdateCommands.AlphaNumCorrResultCodes.ANCR_ThisIDRejected)
                {
                    Results.Add(Msg.S(Str.This_ID_is_to_be_rejected_.BMID));
                }

                // Lines follow the order of the tests above, and several can appear for one code.
                return Results;
            }
        }

        static private List<Description> ShowBarcodeResults(int specificResultCode)
        {
            // Decodes both the barcode algorithm and barcode registration, since
            // GetResultDescriptions routes both types here.
            InspectionUpdateCommands.BarcodeResultCodes ResultCode = (InspectionUpdateCommands.BarcodeResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.BarcodeResultCodes.BR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.BarcodeResultCodes.BR_Fail) == InspectionUpdateCommands.BarcodeResultCodes.BR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.BarcodeResultCodes.BR_FOV) == InspectionUpdateCommands.BarcodeResultCodes.BR_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                // The no-code and wrong-code checks are independent, so a code with both bits set
                // lists both lines.
                if ((ResultCode & InspectionUpdateCommands.BarcodeResultCodes.BR_NoCode) == InspectionUpdateCommands.BarcodeResultCodes.BR_NoCode)
                {
                    Results.Add(Msg.S("`No Code found."));
                }
                if ((ResultCode & InspectionUpdateCommands.BarcodeResultCodes.BR_WrongCode) == InspectionUpdateCommands.BarcodeResultCodes.BR_WrongCode)
                {
                    Results.Add(Msg.S("`Wrong Code found."));
                }

                return Results;
            }
        }

        static private List<Description> ShowHALCON_OCRCorrelationResults(int specificResultCode)
        {
            // Uses the code reader enum, so it decodes exactly like ShowCodeReaderResults: either
            // one success line, or the failure and field-of-view lines.
            InspectionUpdateCommands.CodeReaderResultCodes ResultCode = (InspectionUpdateCommands.CodeReaderResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.CodeReaderResultCodes.CRR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.CodeReaderResultCodes.CRR_Fail) == InspectionUpdateCommands.CodeReaderResultCodes.CRR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.CodeReaderResultCodes.CRR_FOV) == InspectionUpdateCommands.CodeReaderResultCodes.CRR_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }

                return Results;
            }
        }

        static private List<Description> ShowCodeReaderResults(int specificResultCode)
        {
            // Only the fail and field-of-view flags are tested. A failing code with neither of
            // them set gives an empty list.
            InspectionUpdateCommands.CodeReaderResultCodes ResultCode = (InspectionUpdateCommands.CodeReaderResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.CodeReaderResultCodes.CRR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.CodeReaderResultCodes.CRR_Fail) == InspectionUpdateCommands.CodeReaderResultCodes.CRR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.CodeReaderResultCodes.CRR_FOV) == InspectionUpdateCommands.CodeReaderResultCodes.CRR_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }

                return Results;
            }
        }

        static private List<Description> ShowSplitDetectionResults(int specificResultCode)
        {
            // After the success test, four flags are checked in order: fail, field of view, defect
            // located and missing dongle.
            InspectionUpdateCommands.SplitDetectionResultCodes ResultCode = (InspectionUpdateCommands.SplitDetectionResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.SplitDetectionResultCodes.SDR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.SplitDetectionResultCodes.SDR_Fail) == InspectionUpdateCommands.SplitDetectionResultCodes.SDR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.SplitDetectionResultCodes.SDR_FOV) == InspectionUpdateCommands.SplitDetectionResultCodes.SDR_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.SplitDetectionResultCodes.SDR_HasDefect) == InspectionUpdateCommands.SplitDetectionResultCodes.SDR_HasDefect)
                {
                    Results.Add(Msg.S("`Defect Located."));
                }
                // The dongle line does not depend on the defect line, so both can appear together.
                if ((ResultCode & InspectionUpdateCommands.SplitDetectionResultCodes.SDR_NoHalcon) == InspectionUpdateCommands.SplitDetectionResultCodes.SDR_NoHalcon)
                {
                    Results.Add(Msg.S("`Missing Authorization Dongle."));
                }

                return Results;
            }
        }

        static private List<Description> ShowSplitDetection_NL_Results(int specificResultCode)
        {
            // The non-linear variant has its own enum but the same four checks and the same
            // wording as ShowSplitDetectionResults.
            InspectionUpdateCommands.SplitDetection_NL_ResultCodes ResultCode = (InspectionUpdateCommands.SplitDetection_NL_ResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_Fail) == InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_FOV) == InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_HasDefect) == InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_HasDefect)
                {
                    Results.Add(Msg.S("`Defect Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_NoHalcon) == InspectionUpdateCommands.SplitDetection_NL_ResultCodes.SDR_NL_NoHalcon)
                {
                    Results.Add(Msg.S("`Missing Authorization Dongle."));
                }

                return Results;
            }
        }

        static private List<Description> ShowHALCON_OvalScratch_Results(int specificResultCode)
        {
            // The flange, wall and panel scratch flags are tested before the generic scratch flag,
            // and each set flag adds its own line.
            InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes ResultCode = (InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_Fail) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_FOV) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasFlangeDefect) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasFlangeDefect)
                {
                    Results.Add(Msg.S("`Flange Scratch Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasWallDefect) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasWallDefect)
                {
                    Results.Add(Msg.S("`Wall Scratch Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasPanelDefect) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasPanelDefect)
                {
                    Results.Add(Msg.S("`Panel Scratch Located."));
                }
                // HOS_HasDefect is tested separately from the three location flags. A code with a
                // location flag and this flag therefore lists both a specific and a generic
                // scratch line.
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasDefect) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_HasDefect)
                {
                    Results.Add(Msg.S("`Scratch Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_NoHalcon) == InspectionUpdateCommands.HALCON_OvalScratch_ResultCodes.HOS_NoHalcon)
                {
                    Results.Add(Msg.S("`Missing Authorization Dongle."));
                }

                return Results;
            }
        }

        static private List<Description> ShowHALCON_OvalDent_Results(int specificResultCode)
        {
            // Follows the scratch decoder, but adds a no-areas check after the field of view and
            // has no generic defect line; each of the three location flags reports a dent.
            InspectionUpdateCommands.HALCON_OvalDent_ResultCodes ResultCode = (InspectionUpdateCommands.HALCON_OvalDent_ResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_Fail) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_FOV) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                // The no-areas line comes before any dent location.
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_NoEnabledAreas) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_NoEnabledAreas)
                {
                    Results.Add(Msg.S("`No Areas Enabled."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_HasFlangeDefect) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_HasFlangeDefect)
                {
                    Results.Add(Msg.S("`Flange Dent Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_HasWallDefect) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_HasWallDefect)
                {
                    Results.Add(Msg.S("`Wall Dent Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_HasPanelDefect) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_HasPanelDefect)
                {
                    Results.Add(Msg.S("`Panel Dent Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_NoHalcon) == InspectionUpdateCommands.HALCON_OvalDent_ResultCodes.HOD_NoHalcon)
                {
                    Results.Add(Msg.S("`Missing Authorization Dongle."));
                }

                return Results;
            }
        }

        static private List<Description> ShowHALCON_OvalDent_V2_Results(int specificResultCode)
        {
            // Version 2 reports a single generic dent line instead of separate flange, wall and
            // panel lines.
            InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes ResultCode = (InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_Fail) == InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_FOV) == InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_HasDefect) == InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_HasDefect)
                {
                    Results.Add(Msg.S("`Dent Located."));
                }
                if ((ResultCode & InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_NoHalcon) == InspectionUpdateCommands.HALCON_OvalDent_V2_ResultCodes.HODV2_NoHalcon)
                {
                    Results.Add(Msg.S("`Missing Authorization Dongle."));
                }

                return Results;
            }
        }

        static private List<Description> ShowLockingRingResults(int specificResultCode)
        {
            // Here the search-outside-image check comes last, after the tilt, black image and
            // no-object checks.
            InspectionUpdateCommands.LockingRingResultCodes ResultCode = (InspectionUpdateCommands.LockingRingResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.LockingRingResultCodes.LRR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.LockingRingResultCodes.LRR_Fail) == InspectionUpdateCommands.LockingRingResultCodes.LRR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.LockingRingResultCodes.LRR_Tilt) == InspectionUpdateCommands.LockingRingResultCodes.LRR_Tilt)
                {
                    Results.Add(Msg.S(Str.Bottle_tilt_is_out_of_tolerance_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.LockingRingResultCodes.LRR_BlackImage) == InspectionUpdateCommands.LockingRingResultCodes.LRR_BlackImage)
                {
                    Results.Add(Msg.S(Str.The_image_is_entirely_black_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.LockingRingResultCodes.LRR_NoObject) == InspectionUpdateCommands.LockingRingResultCodes.LRR_NoObject)
                {
                    Results.Add(Msg.S(Str.There_is_no_object_in_the_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.LockingRingResultCodes.LRR_FOVFailed) == InspectionUpdateCommands.LockingRingResultCodes.LRR_FOVFailed)
                {
                    Results.Add(Msg.S(Str.The_region_or_search_went_outside_of_the_image_.Dflt));
                }

                return Results;
            }
        }

        /// <summary>
        /// Tells whether value uses only bits that belong to some member of enumType.
        /// Enum.GetValues throws for a type that is not an enum, so enumType must be an enum type.
        /// </summary>
        private static bool IsFlagCombination(Type enumType, int value)
        {
            // Collects the bitwise OR of the values of every named member.
            int all = 0;
            foreach (object v in Enum.GetValues(enumType))
            {
                // Convert.ToInt64 accepts the boxed enum value whatever the enum's underlying
                // type. The unchecked cast then keeps the low 32 bits.
                all |= unchecked((int)Convert.ToInt64(v));
            }
            // Example: if the members were 0, 1, 2 and 4, then all is 7. A value of 5 passes,
            // while 9 fails because bit 8 lies outside all. A value of zero always passes.
            return (value & ~all) == 0;
        }

        static private List<Description> ShowFinishRegistrationResults(int specificResultCode)
        {
            // Any value made up only of bits that belong to named members is decoded, including
            // combinations of flags. A value with other bits returns an empty list.
            if (!IsFlagCombination(typeof(InspectionUpdateCommands.FinishResultCodes), specificResultCode))
            {
                return new List<Description>(0);
            }

            // The cast happens only after the check above, so every set bit is a bit of some named
            // member.
            InspectionUpdateCommands.FinishResultCodes ResultCode = (InspectionUpdateCommands.FinishResultCodes)specificResultCode;
            // This is still an exact comparison. A valid combination of members goes on to the
            // flag tests instead.
            if (ResultCode == InspectionUpdateCommands.FinishResultCodes.FR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_Fail) == InspectionUpdateCommands.FinishResultCodes.FR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_FOVFailed) == InspectionUpdateCommands.FinishResultCodes.FR_FOVFailed)
                {
                    Results.Add(Msg.S(Str.The_region_or_search_went_outside_of_the_image_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_BlackImage) == InspectionUpdateCommands.FinishResultCodes.FR_BlackImage)
                {
                    Results.Add(Msg.S(Str.The_image_is_entirely_black_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_NoObject) == InspectionUpdateCommands.FinishResultCodes.FR_NoObject)
                {
                    Results.Add(Msg.S(Str.There_is_no_object_in_the_image_.Dflt));
                }
                // Top, side 1, side 2 and tilt are the finish-specific lines. They come after the
                // image and object checks.
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_NoTop) == InspectionUpdateCommands.FinishResultCodes.FR_NoTop)
                {
                    Results.Add(Msg.S(Str.Failed_to_locate_the_top_of_the_finish_.FinishLocation));
                }
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_Side1Error) == InspectionUpdateCommands.FinishResultCodes.FR_Side1Error)
                {
                    Results.Add(Msg.S(Str.Failed_to_locate_side_1_of_the_finish_.FinishLocation));
                }
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_Side2Error) == InspectionUpdateCommands.FinishResultCodes.FR_Side2Error)
                {
                    Results.Add(Msg.S(Str.Failed_to_locate_side_2_of_the_finish_.FinishLocation));
                }
                if ((ResultCode & InspectionUpdateCommands.FinishResultCodes.FR_Tilt) == InspectionUpdateCommands.FinishResultCodes.FR_Tilt)
                {
                    Results.Add(Msg.S(Str.Finish_tilt_is_out_of_tolerance_.FinishLocation));
                }
                // The list can be empty if the value passes the check but none of the tested flags
                // is set.
                return Results;
            }
        }
        /// <summary>
        /// The inspection type is accepted so registration and detect can share this decoder. It is
        /// not used in the output.
        /// </summary>
        private static List<Description> ShowFeatureResults(InspectionUpdateCommands.InspectionTypeDef inspectionType, int specificResultCode)
        {
            // Shared by feature registration and feature detect, which reach it through thin
            // wrappers.
            InspectionUpdateCommands.FeatureResultCodes ResultCode = (InspectionUpdateCommands.FeatureResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.FeatureResultCodes.FRR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_Fail) == InspectionUpdateCommands.FeatureResultCodes.FRR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                // Uses the search-moved-outside wording, not the region-not-inside wording of the
                // correlation decoders.
                if ((ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_FOVFailed) == InspectionUpdateCommands.FeatureResultCodes.FRR_FOVFailed)
                {
                    Results.Add(Msg.S(Str.The_search_moved_outside_of_the_image_.Dflt));
                }
                // Area failure, no pixels and no clusters describe one root cause at different
                // depths. The else-if chains keep only the most specific message.
                if ((ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_AreaFailed) == InspectionUpdateCommands.FeatureResultCodes.FRR_AreaFailed)
                {
                    // Example: AreaFailed together with NoPixels shows only the area line in this
                    // chain.
                    Results.Add(Msg.S(Str.Feature_area_is_out_of_tolerance_.Dflt));
                }
                else if ((ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_NoPixels) == InspectionUpdateCommands.FeatureResultCodes.FRR_NoPixels
                    && (ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_CountFailed) == 0)
                {
                    // The no-pixels line is also held back when CountFailed is set, leaving the
                    // count line below to explain that case. Example: NoPixels with CountFailed
                    // lists only the count line.
                    Results.Add(Msg.S(Str.No_pixels_were_found_that_meet_the_criteria_.Feature));
                }
                // This chain runs independently of the first one, so an area line and a count line
                // can both appear.
                if ((ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_CountFailed) == InspectionUpdateCommands.FeatureResultCodes.FRR_CountFailed)
                {
                    Results.Add(Msg.S(Str.Cluster_count_is_out_of_tolerance_.Feature));
                }
                else if ((ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_NoClusters) == InspectionUpdateCommands.FeatureResultCodes.FRR_NoClusters
                    && (ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_NoPixels) == 0
                    && (ResultCode & InspectionUpdateCommands.FeatureResultCodes.FRR_AreaFailed) == 0)
                {
                    // The no-clusters line shows only when nothing deeper was reported. Example:
                    // NoClusters with NoPixels lists only the no-pixels line, and NoClusters with
                    // AreaFailed lists only the area line.
                    Results.Add(Msg.S(Str.No_clusters_were_found_.Feature));
                }

                return Results;
            }
        }

        static private List<Description> ShowFeatureRegistrationResults(int specificResultCode)
        {
            // The type is passed, but ShowFeatureResults does not use it in the output.
            return ShowFeatureResults(InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureRegistration, specificResultCode);
        }

        static private List<Description> ShowFeatureDetectResults(int specificResultCode)
        {
            // Uses the same decoder as registration, so detect and registration codes read the
            // same.
            return ShowFeatureResults(InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureDetectAlgorithm, specificResultCode);
        }

        static private List<Description> ShowFeatureCorrelationResults(int specificResultCode)
        {
            // Feature correlation codes are not decoded, and the list is always empty.
            return new List<Description>(0);
        }
        /// <summary>
        /// This decoder has no success shortcut. Unless the fail bit is set, it always adds exactly
        /// one found/not-found line.
        /// </summary>
        static private List<Description> ShowColorDotCorrelationResults(int specificResultCode)
        {
            // The cast does not filter unknown bits; only the flags tested below are read.
            InspectionUpdateCommands.ColorDotCorrResultCodes ResultCode = (InspectionUpdateCommands.ColorDotCorrResultCodes)specificResultCode;
            List<Description> Results = new List<Description>();
            // A set fail bit suppresses every other flag, so only the general failure is listed.
            if ((ResultCode & InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_Fail) == InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_Fail)
            {
                // The message is wrapped without a kind, so the line is an error.
                Results.Add(new Description(Msg.F(Str.General_Failure.Inspection)));
            }
            else
            {
                //No "General Failure"
                if ((ResultCode & InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_FoundColorDot) == InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_FoundColorDot)
                {
                    // Whenever the fail bit is clear, exactly one found or not-found line is
                    // added, even for a code of zero.
                    Results.Add(new Description(Msg.F(Str.Color_Dot_Pattern_Found.Result), Description.Kind.Info));
                }
                else
                {
                    // A missing dot pattern is a warning, not an error; rejection is reported
                    // separately by the flag below.
                    Results.Add(new Description(Msg.F(Str.Color_Dot_Pattern_Not_Found.Result), Description.Kind.Warning));
                }
                // Rejection is reported with the pattern-status message, as an error through the
                // implicit conversion.
                if ((ResultCode & InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_ThisIDRejected) == InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_ThisIDRejected)
                {
                    Results.Add(Msg.S(Str.This_pattern_is_to_be_rejected_.ColorDotStatus));
                }
                // The three feature-registration lines are independent checks. Each one is made an
                // error by the one-argument constructor.
                if ((ResultCode & InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_NoDotFeatureFailed) == InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_NoDotFeatureFailed)
                {
                    Results.Add(new Description(Msg.S("`Feature Registration failed.")));
                }
                if ((ResultCode & InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_NoDotFeatureMustAllowZero) == InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_NoDotFeatureMustAllowZero)
                {
                    Results.Add(new Description(Msg.S("`Feature Registration must allow zero clusters.")));
                }
                if ((ResultCode & InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_NoDotFeatureMustRunBefore) == InspectionUpdateCommands.ColorDotCorrResultCodes.CDCR_NoDotFeatureMustRunBefore)
                {
                    Results.Add(new Description(Msg.S("`Feature Registration must run before this inspection.")));
                }
            }
            // The list is never empty, because either the failure line or the found/not-found line
            // is always added.
            return Results;
        }

        static private List<Description> ShowCenterlineResults(int specificResultCode)
        {
            // After the general failure, five checks follow: search outside image, centroid,
            // region 1, region 2 and shape.
            InspectionUpdateCommands.CenterlineResultCodes ResultCode = (InspectionUpdateCommands.CenterlineResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.CenterlineResultCodes.CLR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.CenterlineResultCodes.CLR_Fail) == InspectionUpdateCommands.CenterlineResultCodes.CLR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterlineResultCodes.CLR_FOVFailed) == InspectionUpdateCommands.CenterlineResultCodes.CLR_FOVFailed)
                {
                    Results.Add(Msg.S(Str.The_search_moved_outside_of_the_image_.Dflt));
                }
                // A centroid failure is reported with the feature area message.
                if ((ResultCode & InspectionUpdateCommands.CenterlineResultCodes.CLR_CentroidFailed) == InspectionUpdateCommands.CenterlineResultCodes.CLR_CentroidFailed)
                {
                    Results.Add(Msg.S(Str.Feature_area_is_out_of_tolerance_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterlineResultCodes.CLR_R1Failed) == InspectionUpdateCommands.CenterlineResultCodes.CLR_R1Failed)
                {
                    // One table entry serves both regions; the number passed with it, 1 here and 2
                    // below, tells them apart.
                    Results.Add(Msg.S(Str.Failed_to_locate_any_feature_in_Region_R0_.Dflt, 1));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterlineResultCodes.CLR_R2Failed) == InspectionUpdateCommands.CenterlineResultCodes.CLR_R2Failed)
                {
                    Results.Add(Msg.S(Str.Failed_to_locate_any_feature_in_Region_R0_.Dflt, 2));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterlineResultCodes.CLR_ShapeFailed) == InspectionUpdateCommands.CenterlineResultCodes.CLR_ShapeFailed)
                {
                    Results.Add(Msg.S(Str.Shape_is_out_of_tolerance_.Dflt));
                }
                return Results;
            }
        }

        static private List<Description> ShowCenterOfMassResults(int specificResultCode)
        {
            // After any general failure, reports the center, centroid, edges-found and
            // edges-qualified checks, in that order.
            InspectionUpdateCommands.CenterOfMassResultCodes ResultCode = (InspectionUpdateCommands.CenterOfMassResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.CenterOfMassResultCodes.COM_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.CenterOfMassResultCodes.COM_Fail) == InspectionUpdateCommands.CenterOfMassResultCodes.COM_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterOfMassResultCodes.COM_CenterFailed) == InspectionUpdateCommands.CenterOfMassResultCodes.COM_CenterFailed)
                {
                    Results.Add(Msg.S(Str.Failed_to_compute_a_valid_center_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterOfMassResultCodes.COM_CentroidFailed) == InspectionUpdateCommands.CenterOfMassResultCodes.COM_CentroidFailed)
                {
                    // The centroid failure shares the feature area message with the centerline
                    // decoder.
                    Results.Add(Msg.S(Str.Feature_area_is_out_of_tolerance_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterOfMassResultCodes.COM_EdgesFailed) == InspectionUpdateCommands.CenterOfMassResultCodes.COM_EdgesFailed)
                {
                    Results.Add(Msg.S(Str.Not_enough_edges_found_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.CenterOfMassResultCodes.COM_QualifiedEdges) == InspectionUpdateCommands.CenterOfMassResultCodes.COM_QualifiedEdges)
                {
                    Results.Add(Msg.S(Str.Not_enough_edges_qualified_on_the_found_feature_.Dflt));
                }

                return Results;
            }
        }

        static private List<Description> ShowHoughResults(int specificResultCode)
        {
            // Only three flags are tested: fail, edges and center strength.
            InspectionUpdateCommands.HoughResultCodes ResultCode = (InspectionUpdateCommands.HoughResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.HoughResultCodes.HR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.HoughResultCodes.HR_Fail) == InspectionUpdateCommands.HoughResultCodes.HR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.HoughResultCodes.HR_EdgesFailed) == InspectionUpdateCommands.HoughResultCodes.HR_EdgesFailed)
                {
                    Results.Add(Msg.S(Str.Not_enough_edges_found_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.HoughResultCodes.HR_StrengthFailed) == InspectionUpdateCommands.HoughResultCodes.HR_StrengthFailed)
                {
                    Results.Add(Msg.S(Str.The_center_strength_was_too_low_suggesting_a_poor_quality_center_.Hough));
                }

                return Results;
            }
        }

        static private List<Description> ShowRadialEdgeResults(int specificResultCode)
        {
            // The edge count and edge qualification checks come before the radius tolerance check.
            InspectionUpdateCommands.RadialEdgeResultCodes ResultCode = (InspectionUpdateCommands.RadialEdgeResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.RadialEdgeResultCodes.RE_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.RadialEdgeResultCodes.RE_Fail) == InspectionUpdateCommands.RadialEdgeResultCodes.RE_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.RadialEdgeResultCodes.RE_EdgesFailed) == InspectionUpdateCommands.RadialEdgeResultCodes.RE_EdgesFailed)
                {
                    Results.Add(Msg.S(Str.Not_enough_edges_found_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.RadialEdgeResultCodes.RE_QualifiedEdges) == InspectionUpdateCommands.RadialEdgeResultCodes.RE_QualifiedEdges)
                {
                    Results.Add(Msg.S(Str.Not_enough_edges_qualified_on_the_found_feature_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.RadialEdgeResultCodes.RE_RadiusFailed) == InspectionUpdateCommands.RadialEdgeResultCodes.RE_RadiusFailed)
                {
                    Results.Add(Msg.S(Str.The_radius_is_out_of_tolerance_perhaps_increase_limits_.Dflt));
                }

                return Results;
            }
        }

        static private List<Description> ShowShapeCheckResults(int specificResultCode)
        {
            // The four detail messages use Msg.F, like the general failure line.
            InspectionUpdateCommands.ShapeCheckResultCodes ResultCode = (InspectionUpdateCommands.ShapeCheckResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.ShapeCheckResultCodes.SCR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.ShapeCheckResultCodes.SCR_Fail) == InspectionUpdateCommands.ShapeCheckResultCodes.SCR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.ShapeCheckResultCodes.SCR_AreaFailed) == InspectionUpdateCommands.ShapeCheckResultCodes.SCR_AreaFailed)
                {
                    Results.Add(Msg.F(Str.Area_out_of_Tolerance.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.ShapeCheckResultCodes.SCR_ShapeDeviationFailed) == InspectionUpdateCommands.ShapeCheckResultCodes.SCR_ShapeDeviationFailed)
                {
                    Results.Add(Msg.F(Str.Cross_Section_out_of_Tolerance.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.ShapeCheckResultCodes.SCR_VerticeDeviation1Failed) == InspectionUpdateCommands.ShapeCheckResultCodes.SCR_VerticeDeviation1Failed)
                {
                    // Vertex deviation 1 and vertex deviation 2 are separate flags, each with its
                    // own message.
                    Results.Add(Msg.F(Str.Vertex_Deviation_1_Tolerance.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.ShapeCheckResultCodes.SCR_VerticeDeviation2Failed) == InspectionUpdateCommands.ShapeCheckResultCodes.SCR_VerticeDeviation2Failed)
                {
                    Results.Add(Msg.F(Str.Vertex_Deviation_2_Tolerance.Dflt));
                }
                return Results;
            }
        }

        static private List<Description> ShowDistanceMeasurementResults(int specificResultCode)
        {
            // Lines appear in this order: general failure, input 1 detail, input 2 detail, max
            // error, max warning, min error, min warning.
            InspectionUpdateCommands.DistanceResultCodes ResultCode = (InspectionUpdateCommands.DistanceResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.DistanceResultCodes.DR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_Fail) == InspectionUpdateCommands.DistanceResultCodes.DR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_Attached1Failed) == InspectionUpdateCommands.DistanceResultCodes.DR_Attached1Failed)
                {
                    // The detail mask picks out a single reason code for input 1; unmatched values
                    // use the generic message.
                    InspectionUpdateCommands.DistanceResultCodes ad = ResultCode & (InspectionUpdateCommands.DistanceResultCodes.DR_NotSet1 | InspectionUpdateCommands.DistanceResultCodes.DR_Disabled1 | InspectionUpdateCommands.DistanceResultCodes.DR_NotFound1 | InspectionUpdateCommands.DistanceResultCodes.DR_ProvidesNoLocation1);
                    // The masked value is compared for equality, so a specific reason is chosen
                    // only when exactly one detail bit is set. Example: NotSet1 and Disabled1 both
                    // set give a masked value equal to neither, and the generic failed line is
                    // used.
                    if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_NotSet1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_set_.Inspection, /*inspection:*/1));
                    }
                    else if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_Disabled1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_is_disabled_.Inspection, /*inspection:*/1));
                    }
                    else if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_NotFound1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_found_in_part_program_may_be_deleted_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_ProvidesNoLocation1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_provides_no_location_.Inspection, /*inspection*/1));
                    }
                    else
                    {
                        // Also reached when Attached1Failed is set without any detail bits. The
                        // number 1 is passed as the message argument.
                        Results.Add(Msg.S(Str.Extraction_R0_failed_.Dflt, /*inspection*/1));
                    }
                }
                if ((ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_Attached2Failed) == InspectionUpdateCommands.DistanceResultCodes.DR_Attached2Failed)
                {
                    // Input 2 reasons are read through their own mask and numbered 2 in the
                    // message.
                    InspectionUpdateCommands.DistanceResultCodes ad = ResultCode & (InspectionUpdateCommands.DistanceResultCodes.DR_NotSet2 | InspectionUpdateCommands.DistanceResultCodes.DR_Disabled2 | InspectionUpdateCommands.DistanceResultCodes.DR_NotFound2 | InspectionUpdateCommands.DistanceResultCodes.DR_ProvidesNoLocation2);
                    if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_NotSet2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_set_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_Disabled2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_is_disabled_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_NotFound2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_found_in_part_program_may_be_deleted_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.DistanceResultCodes.DR_ProvidesNoLocation2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_provides_no_location_.Inspection, /*inspection*/2));
                    }
                    else
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_failed_.Dflt, /*inspection*/2));
                    }
                }
                // The max and min errors are not gated by the warnings option; only the warning
                // lines are.
                if ((ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_MaxError) == InspectionUpdateCommands.DistanceResultCodes.DR_MaxError)
                {
                    Results.Add(Msg.F(Str.Distance_Too_Large.Dflt));
                }
                // The max warning is added only while warnings are enabled.
                if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_MaxWarning) == InspectionUpdateCommands.DistanceResultCodes.DR_MaxWarning)
                {
                    // The warning line uses the Dflt entry and is marked with Warning kind.
                    Results.Add(new Description(Msg.F(Str.Distance_is_getting_too_large_.Dflt), Description.Kind.Warning));
                    Msg smsg = Msg.F(Str.Distance_is_getting_too_large_.Period);
                }
                // The min error is added after the max error and warning, so the order is max
                // first, then min.
                if ((ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_MinError) == InspectionUpdateCommands.DistanceResultCodes.DR_MinError)
                {
                    Results.Add(Msg.F(Str.Distance_Too_Small.Dflt));
                }
                if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.DistanceResultCodes.DR_MinWarning) == InspectionUpdateCommands.DistanceResultCodes.DR_MinWarning)
                {
                    Results.Add(new Description(Msg.F(Str.Distance_is_getting_too_small_.Dflt), Description.Kind.Warning));
                    Msg smsg = Msg.F(Str.Distance_is_getting_too_small_.Period);
                }

                return Results;
            }
        }

        static private List<Description> ShowAngleMeasurementResults(int specificResultCode)
        {
            // Follows the distance decoder, with two additions. The NeedsTwoPoints flag chooses
            // how a missing source is worded. A retro-limits mode read from bits 17 and 18 changes
            // the min and max wording.
            InspectionUpdateCommands.AngleResultCodes ResultCode = (InspectionUpdateCommands.AngleResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.AngleResultCodes.AR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_Fail) == InspectionUpdateCommands.AngleResultCodes.AR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }

                // One extraction may lack either a point or an angle. This flag picks which of the
                // two "provides no ..." messages explains an AR_NoSource detail.
                bool NeedsTwoPoints = (ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_NeedsTwoPoints) == InspectionUpdateCommands.AngleResultCodes.AR_NeedsTwoPoints;

                if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_Attached1Failed) == InspectionUpdateCommands.AngleResultCodes.AR_Attached1Failed)
                {
                    // The detail mask isolates a single reason for input 1. Any value not matched
                    // below falls back to the generic extraction-failed message.
                    InspectionUpdateCommands.AngleResultCodes ad = ResultCode & (InspectionUpdateCommands.AngleResultCodes.AR_NotSet1 | InspectionUpdateCommands.AngleResultCodes.AR_Disabled1 | InspectionUpdateCommands.AngleResultCodes.AR_NotFound1 | InspectionUpdateCommands.AngleResultCodes.AR_NoSource1);
                    if (ad == InspectionUpdateCommands.AngleResultCodes.AR_NotSet1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_set_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.AngleResultCodes.AR_Disabled1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_is_disabled_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.AngleResultCodes.AR_NotFound1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_found_in_part_program_may_be_deleted_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.AngleResultCodes.AR_NoSource1)
                    {
                        // With two points needed, the missing thing is a location; otherwise it is
                        // an angle.
                        if (NeedsTwoPoints)
                        {
                            Results.Add(Msg.S(Str.Extraction_R0_provides_no_location_.Inspection, /*inspection*/1));
                        }
                        else
                        {
                            Results.Add(Msg.S(Str.Extraction_R0_provides_no_angle_.Inspection, /*inspection*/1));
                        }
                    }
                    else
                    {
                        // Also used when several detail bits are set at once, because the masked
                        // value then matches no single member.
                        Results.Add(Msg.S(Str.Extraction_R0_failed_.Dflt, /*inspection*/1));
                    }
                }
                if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_Attached2Failed) == InspectionUpdateCommands.AngleResultCodes.AR_Attached2Failed)
                {
                    // Input 2 uses its own mask but the same NeedsTwoPoints choice as input 1.
                    InspectionUpdateCommands.AngleResultCodes ad = ResultCode & (InspectionUpdateCommands.AngleResultCodes.AR_NotSet2 | InspectionUpdateCommands.AngleResultCodes.AR_Disabled2 | InspectionUpdateCommands.AngleResultCodes.AR_NotFound2 | InspectionUpdateCommands.AngleResultCodes.AR_NoSource2);
                    if (ad == InspectionUpdateCommands.AngleResultCodes.AR_NotSet2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_set_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.AngleResultCodes.AR_Disabled2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_is_disabled_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.AngleResultCodes.AR_NotFound2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_found_in_part_program_may_be_deleted_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.AngleResultCodes.AR_NoSource2)
                    {
                        if (NeedsTwoPoints)
                        {
                            Results.Add(Msg.S(Str.Extraction_R0_provides_no_location_.Inspection, /*inspection*/2));
                        }
                        else
                        {
                            Results.Add(Msg.S(Str.Extraction_R0_provides_no_angle_.Inspection, /*inspection*/2));
                        }
                    }
                    else
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_failed_.Dflt, /*inspection*/2));
                    }
                }

                // The retro-limits mode is packed into the result code itself, in the two bits
                // selected by the mask below.
                RetroLimitsMode2 RetroLimitsModeMask = 0;
                // 0x00060000 covers bits 17 and 18, so the extracted mode is in the range 0..3.
                int RetroLimitsMask = 0x00060000;
                if (RetroLimitsMask != 0)
                {
                    // Masks the raw int rather than the enum, so bits 17 and 18 are read whatever
                    // enum members share those bits.
                    int RetroLimitsBits = specificResultCode & RetroLimitsMask;
                    // The loop shifts value and mask right together until the lowest mask bit
                    // reaches bit 0. That takes 17 shifts here. Example: a code with 0x00040000
                    // set gives mode 2.
                    while ((RetroLimitsMask & 1) == 0)
                    {
                        RetroLimitsMask >>= 1;
                        RetroLimitsBits >>= 1;
                    }
                    // The shifted value, 0 to 3, is cast without a range check. Whether it counts
                    // as one of the two ignore-location modes depends only on the RetroLimitsMode2
                    // members named below.
                    RetroLimitsModeMask = (RetroLimitsMode2)RetroLimitsBits;
                }
                // In these two "ignore location" modes the limits describe a zone to stay out of.
                // Min and max failures are therefore reported as entering the detection zone, not
                // as too large or too small.
                bool IsInvalidRangeRetroOperation = RetroLimitsModeMask == RetroLimitsMode2.IgnoreLimits_IgnoreLocation || RetroLimitsModeMask == RetroLimitsMode2.MinMaxOnly_IgnoreLocation;

                if (IsInvalidRangeRetroOperation)
                {
                    // Errors in this branch stay errors. The two warning lines still depend on
                    // WarningsOption._Enabled.
                    if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MaxError) == InspectionUpdateCommands.AngleResultCodes.AR_MaxError)
                    {
                        Results.Add(Msg.F(Str.Angle_Inside_Detection_Zone.Dflt));
                    }
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MaxWarning) == InspectionUpdateCommands.AngleResultCodes.AR_MaxWarning)
                    {
                        Results.Add(new Description(Msg.S(Str.Angle_is_getting_close_to_the_detection_zone_.Dflt), Description.Kind.Warning));
                    }
                    if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MinError) == InspectionUpdateCommands.AngleResultCodes.AR_MinError)
                    {
                        // This is the same zone message as the max case. Both sides of the zone
                        // read as one condition to the user.
                        Results.Add(new Description(Msg.F(Str.Angle_Inside_Detection_Zone.Dflt)));
                    }
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MinWarning) == InspectionUpdateCommands.AngleResultCodes.AR_MinWarning)
                    {
                        Results.Add(new Description(Msg.S(Str.Angle_is_getting_close_to_the_detection_zone_.Dflt), Description.Kind.Warning));
                    }
                }
                else
                {
                    // Any mode other than the two ignore-location modes gets the
                    // direction-specific wording. Example: AR_MaxError reads as angle too large,
                    // and AR_MinWarning reads as getting too small when warnings are enabled.
                    if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MaxError) == InspectionUpdateCommands.AngleResultCodes.AR_MaxError)
                    {
                        Results.Add(Msg.F(Str.Angle_Too_Large.Dflt));
                    }
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MaxWarning) == InspectionUpdateCommands.AngleResultCodes.AR_MaxWarning)
                    {
                        Results.Add(new Description(Msg.S(Str.Angle_is_getting_too_large_.Dflt), Description.Kind.Warning));
                    }
                    if ((ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MinError) == InspectionUpdateCommands.AngleResultCodes.AR_MinError)
                    {
                        Results.Add(Msg.F(Str.Angle_Too_Small.Dflt));
                    }
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.AngleResultCodes.AR_MinWarning) == InspectionUpdateCommands.AngleResultCodes.AR_MinWarning)
                    {
                        Results.Add(new Description(Msg.S(Str.Angle_is_getting_too_small_.Dflt), Description.Kind.Warning));
                    }
                }

                // Input lines come first, then the max and min lines, whichever wording branch was
                // taken.
                return Results;
            }
        }

        static private List<Description> ShowClosureAngleMeasurementResults(int specificResultCode)
        {
            // Follows the angle decoder but has no retro-limits modes. Each failed input adds a
            // heading line naming which angle cannot be determined, then its detail line. The
            // limits are worded as torque.
            InspectionUpdateCommands.ClosureAngleResultCodes ResultCode = (InspectionUpdateCommands.ClosureAngleResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Fail) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Attached1Failed) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Attached1Failed)
                {
                    // Each side first states what could not be determined, then appends the
                    // specific reason from the detail mask.
                    InspectionUpdateCommands.ClosureAngleResultCodes ad = ResultCode & (InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotSet1 | InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Disabled1 | InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotFound1 | InspectionUpdateCommands.ClosureAngleResultCodes.CAR_ProvidesNoAngle1);
                    {
                        // This runs whenever input 1 failed, whatever the detail value.
                        Results.Add(Msg.S(Str.Can_t_determine_Neckring_Angle_.ClosureTorque));
                    }

                    // Example: Attached1Failed with only NotSet1 lists the neck ring heading and
                    // then the not-set line for input 1, two lines in all.
                    if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotSet1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_set_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Disabled1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_is_disabled_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotFound1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_found_in_part_program_may_be_deleted_.Inspection, /*inspection*/1));
                    }
                    else if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_ProvidesNoAngle1)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_provides_no_angle_.Inspection, /*inspection*/1));
                    }
                    else
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_failed_.Dflt, /*inspection*/1));
                    }
                }
                if ((ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Attached2Failed) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Attached2Failed)
                {
                    // Input 2 uses its own detail mask, separate from input 1.
                    InspectionUpdateCommands.ClosureAngleResultCodes ad = ResultCode & (InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotSet2 | InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Disabled2 | InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotFound2 | InspectionUpdateCommands.ClosureAngleResultCodes.CAR_ProvidesNoAngle2);
                    {
                        // The heading for the second input names the closure angle; the first
                        // input's heading names the neck ring angle.
                        Results.Add(Msg.S(Str.Can_t_determine_Closure_Angle_.ClosureTorque));
                    }
                    if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotSet2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_set_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_Disabled2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_is_disabled_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_NotFound2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_not_found_in_part_program_may_be_deleted_.Inspection, /*inspection*/2));
                    }
                    else if (ad == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_ProvidesNoAngle2)
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_provides_no_angle_.Inspection, /*inspection*/2));
                    }
                    else
                    {
                        Results.Add(Msg.S(Str.Extraction_R0_failed_.Dflt, /*inspection*/2));
                    }
                }
                // Max and min are reported as torque too high or too low. The matching warnings
                // also need WarningsOption._Enabled.
                if ((ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MaxError) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MaxError)
                {
                    Results.Add(Msg.F(Str.Torque_Too_High.ClosureTorque));
                }
                if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MaxWarning) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MaxWarning)
                {
                    Results.Add(new Description(Msg.S(Str.Torque_is_getting_too_high_.ClosureTorque), Description.Kind.Warning));
                }
                if ((ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MinError) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MinError)
                {
                    Results.Add(Msg.F(Str.Torque_Too_Low.ClosureTorque));
                }
                if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MinWarning) == InspectionUpdateCommands.ClosureAngleResultCodes.CAR_MinWarning)
                {
                    Results.Add(new Description(Msg.S(Str.Torque_is_getting_too_low_.ClosureTorque), Description.Kind.Warning));
                }

                return Results;
            }
        }

        private static List<Description> ShowIfElseOperationResults(int specificResultCode, params object[] optionalArgs)
        {
            // This enum comes from InspectionEditCommands, not from InspectionUpdateCommands as in
            // the other decoders.
            InspectionEditCommands.IfElseResults.ResultCodes ResultCode = (InspectionEditCommands.IfElseResults.ResultCodes)specificResultCode;

            // An exact match gives the single Info Success line, and the arguments are not read.
            if (ResultCode == InspectionEditCommands.IfElseResults.ResultCodes.Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                // The first optional argument is taken only if it is an IfElse. Any other type is
                // treated as absent, and the missing ids then show as unspecified.
                Args.IfElse Args = optionalArgs.Length > 0 ? optionalArgs[0] as Args.IfElse : null;
                // Each flag adds a header line followed by its details, so the detail lines sit
                // directly under their header.
                if ((ResultCode & InspectionEditCommands.IfElseResults.ResultCodes.InputNotFound) == InspectionEditCommands.IfElseResults.ResultCodes.InputNotFound)
                {
                    Results.Add(Msg.F(Str.Input_does_not_exist_.Operator));
                    // The ids come only from an IfElse argument; a null argument gives null here.
                    int[] idsMissingInputs = Args == null ? null : Args.idsMissingInputs;
                    string str;
                    // An empty id array is treated like a missing one.
                    if (idsMissingInputs != null && idsMissingInputs.Length > 0)
                    {
                        // Several ids are joined into a list; a single id is formatted as a
                        // number.
                        if (idsMissingInputs.Length > 1)
                        {
                            // Example: the ids {4, 7} are joined by TextHelper.CreateList, while
                            // {4} alone goes through Text.Number.Format.
                            str = TextHelper.CreateList(idsMissingInputs);
                        }
                        else
                        {
                            str = Text.Number.Format(idsMissingInputs[0]);
                        }
                    }
                    else
                    {
                        // The placeholder is the Str.Unspecified text passed through
                        // TextHelper.Format and SurroundWith_Parens.
                        str = TextHelper.SurroundWith_Parens(TextHelper.Format(Str.Unspecified.Application));
                    }

                    // The two leading spaces indent the ids under the header line added above.
                    str = "  " + str;
                    Msg.F("`Not Specified");
                    // The indented text is passed as a Literal argument of the R0 entry. It is
                    // added as one line, an error through the implicit conversion, however many
                    // ids it lists.
                    Msg sstr = Msg.F(Str.R0.Dflt, (Literal)str);
                    Results.Add(sstr);
                }
                // This check does not exclude InputNotFound. Both groups can appear, with the
                // not-found group first.
                if ((ResultCode & InspectionEditCommands.IfElseResults.ResultCodes.InputIsAfter) == InspectionEditCommands.IfElseResults.ResultCodes.InputIsAfter)
                {
                    Results.Add(Msg.F(Str.Input_is_evaluated_too_late_.Operator));
                    string[] InputsAfter = Args == null ? null : Args.InputsAfter;
                    // Without argument names only the header is shown. Each name becomes its own
                    // line, with the default Error kind.
                    if (InputsAfter != null)
                    {
                        int lenInputs = InputsAfter.Length;
                        for (int i = 0; i < lenInputs; i++)
                        {
                            // Each name is given to Msg.L as it is; null entries in InputsAfter
                            // are not filtered out here.
                            Results.Add(new Description(Msg.L(InputsAfter[i])));
                        }
                    }
                }
                return Results;
            }
        }

        static private List<Description> ShowMeasureExtractResults(int specificResultCode)
        {
            // Serves both the registration type and the algorithm type of measure extract.
            InspectionUpdateCommands.MeasureExtractResultCodes ResultCode = (InspectionUpdateCommands.MeasureExtractResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.MeasureExtractResultCodes.MER_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.MeasureExtractResultCodes.MER_Fail) == InspectionUpdateCommands.MeasureExtractResultCodes.MER_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.MeasureExtractResultCodes.MER_FOV) == InspectionUpdateCommands.MeasureExtractResultCodes.MER_FOV)
                {
                    // This decoder uses the "outside of the image area" wording, not "not fully
                    // inside image".
                    Results.Add(Msg.S(Str.Region_is_outside_of_the_image_area_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.MeasureExtractResultCodes.MER_MissedEdges) == InspectionUpdateCommands.MeasureExtractResultCodes.MER_MissedEdges)
                {
                    // Missed edges is tested before no edges, and both lines show when both flags
                    // are set.
                    Results.Add(Msg.F(Str.Too_many_missed_edges.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.MeasureExtractResultCodes.MER_NoEdges) == InspectionUpdateCommands.MeasureExtractResultCodes.MER_NoEdges)
                {
                    Results.Add(Msg.F(Str.No_edges_found_.Dflt));
                }

                return Results;
            }
        }

        static private List<Description> ShowLabelSkewResults(int specificResultCode)
        {
            // The steps must stay in this order: read the region count, mask down to the failure
            // bits, test for success, then decide whether the consistency lines can be trusted.
            InspectionUpdateCommands.LabelSkewExtractResultCodes ResultCode = (InspectionUpdateCommands.LabelSkewExtractResultCodes)specificResultCode;

            // The two-region flag is read before the fail mask is applied, because the mask below
            // may strip it.
            bool Using2Regions = (ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_Using2Regions) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_Using2Regions;
            // UsingDefaultScalar is simply the negation of Using2Regions. It selects the
            // region-less wording for the region 1 lines below.
            bool UsingDefaultScalar = !Using2Regions;

            // From here on only failure bits are compared, so an informational flag alone still
            // counts as success.
            ResultCode &= InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_FailMask;

            // If LSER_FailMask leaves out LSER_Using2Regions, a code with only that flag set masks
            // down to this value and shows the Success line.
            if (ResultCode == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                // Region 1 invalidation always applies. Region 2 bits only count when two regions
                // are in use, so stale region-2 bits in one-region mode do not hide consistency
                // results.
                InspectionUpdateCommands.LabelSkewExtractResultCodes Invalidation = InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_InvalidResultsMaskR1;
                // Example: in one-region mode, a region 2 invalidation bit on its own does not
                // block the consistency lines; in two-region mode it does.
                if (Using2Regions)
                {
                    Invalidation = Invalidation | InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_InvalidResultsMaskR2;
                }
                // Consistency messages are only meaningful when the regions in use produced valid
                // edges.
                bool ValidResults = (ResultCode & Invalidation) == 0;
                List<Description> Results = new List<Description>();

                // The general failure and the field-of-view lines come before the consistency
                // lines, whatever ValidResults is.
                if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_Fail) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_FOV) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_FOV)
                {
                    Results.Add(Msg.S(Str.Region_is_outside_of_the_image_area_.Dflt));
                }

                //Report Label Consistency first, because it is the best indicator of label issues
                if (ValidResults)
                {
                    if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_LabelConsistencyError) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_LabelConsistencyError)
                    {
                        Results.Add(Msg.F(Str.Label_Consistency_Error.LabelSkew));
                    }
                    if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_LabelConsistencyWarning) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_LabelConsistencyWarning)
                    {
                        Results.Add(new Description(Msg.F(Str.Label_Consistency_Warning.LabelSkew), Description.Kind.Warning));
                    }
                }
                
                // "No edges" takes precedence over "missed edges" for the same region, so at most
                // one edge message is shown per region.
                if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_NoEdgesR1) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_NoEdgesR1)
                {
                    // With a single region the message leaves out the region number, since there
                    // is nothing to tell apart.
                    if (UsingDefaultScalar)
                    {
                        Results.Add(Msg.S(Str.No_edges_found_.Dflt));
                    }
                    else
                    {
                        Results.Add(Msg.S(Str.No_edges_found_in_region_1_.Dflt));
                    }
                }
                else if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_MissedEdgesR1) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_MissedEdgesR1)
                {
                    if (UsingDefaultScalar)
                    {
                        Results.Add(Msg.S(Str.Too_many_missed_edges.Dflt));
                    }
                    else
                    {
                        Results.Add(Msg.S(Str.Too_many_missed_edges_in_region_1_.Dflt));
                    }
                }

                // Region 2 messages always name the region, because they can only arise with two
                // regions.
                if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_NoEdgesR2) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_NoEdgesR2)
                {
                    Results.Add(Msg.S(Str.No_edges_found_in_region_2_.Dflt));
                }
                else if ((ResultCode & InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_MissedEdgesR2) == InspectionUpdateCommands.LabelSkewExtractResultCodes.LSER_MissedEdgesR2)
                {
                    Results.Add(Msg.S(Str.Too_many_missed_edges_in_region_2_.Dflt));
                }
                return Results;
            }
        }

        private static List<Description> ShowFillHeightResults(int specificResultCode, params object[] optionalArgs)
        {
            // Lines appear in this order: failure, field of view, no reference or fill edges,
            // missed edges, high/low lines, then the ambient overfill and underfill lines.
            InspectionUpdateCommands.FillHeightResultCodes ResultCode = (InspectionUpdateCommands.FillHeightResultCodes)specificResultCode;
            // The arguments are examined only after this check. A successful code gives the same
            // single Info line whatever arguments were passed.
            if (ResultCode == InspectionUpdateCommands.FillHeightResultCodes.FHR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                // The optional argument is matched by type. A missing argument or one of another
                // type leaves this null, and only the generic high/low message below is used.
                Args.FillHeight Args = optionalArgs.Length > 0 ? optionalArgs[0] as Args.FillHeight : null;
                // Only the derived type carries RejectOnOverfill. A plain FillHeight leaves this
                // null, and the overfill message below stays an error.
                Args.FillHeightWithParams ArgsWithParams = Args as Args.FillHeightWithParams;
                List<Description> Results = new List<Description>();

                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_Fail) == InspectionUpdateCommands.FillHeightResultCodes.FHR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FOV) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FOV)
                {
                    Results.Add(Msg.S(Str.Regions_are_outside_of_the_image_area_.Dflt));
                }

                // The no-edges and missed-edges flags are independent here, so unlike the label
                // skew decoder both can appear for the same region.
                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_NoReferenceEdges) == InspectionUpdateCommands.FillHeightResultCodes.FHR_NoReferenceEdges)
                {
                    Results.Add(Msg.S(Str.No_reference_edges_found_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_NoFillEdges) == InspectionUpdateCommands.FillHeightResultCodes.FHR_NoFillEdges)
                {
                    Results.Add(Msg.S(Str.No_fill_edges_found_.Dflt));
                }

                // Reference missed edges uses the generic wording, while fill missed edges has its
                // own fill height entry.
                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_ReferenceMissedEdges) == InspectionUpdateCommands.FillHeightResultCodes.FHR_ReferenceMissedEdges)
                {
                    Results.Add(Msg.F(Str.Too_many_missed_edges.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillMissedEdges) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillMissedEdges)
                {
                    Results.Add(Msg.F(Str.Too_many_missed_fill_edges.FillHeight));
                }


                // Without arguments the code cannot tell fill level from bottom clearance, so
                // direction-specific wording would be wrong half the time.
                if (Args != null)
                {
                    // For bottom clearance the measured value runs opposite to fill level. The
                    // high and low flags are therefore reported with swapped wording: a high error
                    // reads "too low", and so on.
                    var NotBottleFillLevel = !Args.DoBottleFillLevel;
                    #region Specific Results (high or low)
                    // Example: with DoBottleFillLevel false, FHR_FillHighError reads "too low";
                    // with DoBottleFillLevel true, the same flag reads "too high".
                    if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighError) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighError)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_low_.Dflt));
                        }
                        else
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_high_.Dflt));
                        }
                    }
                    // The low error mirrors the high error: with bottom clearance it reads "too
                    // high".
                    if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowError) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowError)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_high_.Dflt));
                        }
                        else
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_low_.Dflt));
                        }
                    }
                    // Warnings are reported only while the global warnings option is on. Errors
                    // are always reported.
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighWarning) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighWarning)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_low_.Dflt), Description.Kind.Warning));
                        }
                        else
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_high_.Dflt), Description.Kind.Warning));
                        }
                    }
                    // The low warning mirrors the high warning: with bottom clearance it reads
                    // "getting too high".
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowWarning) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowWarning)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_high_.Dflt), Description.Kind.Warning));
                        }
                        else
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_low_.Dflt), Description.Kind.Warning));
                        }
                    }
                    #endregion Specific Results (high or low)
                }
                else
                {
                    #region Generic Results (high or low)
                    // Any high or low error collapses into one combined message.
                    bool HasError = (ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighError) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighError
                    || (ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowError) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowError;
                    bool HasWarning = (ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighWarning) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillHighWarning
                        || (ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowWarning) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillLowWarning;
                    // Example: a high error together with a low warning gives only the combined
                    // error line, because the warning test is an else branch. Unlike the specific
                    // branch, the warning test here does not consult WarningsOption._Enabled.
                    if (HasError)
                    {
                        Results.Add(Msg.S(Str.Fill_height_is_too_high_or_too_low_.Dflt));
                    }
                    else if (HasWarning)
                    {
                        Results.Add(Msg.S(Str.Fill_height_is_getting_too_high_or_too_low_.Dflt));
                    }
                    #endregion Generic Results (high or low)
                }

                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillAmbientLow) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillAmbientLow)
                {
                    // The message is downgraded to a warning only when reject on overfill is
                    // explicitly off. With no parameters it stays an error.
                    bool NoRejectOnOverfill = ArgsWithParams != null && !ArgsWithParams.RejectOnOverfill;
                    // Example: a FillHeightWithParams with RejectOnOverfill false gives a warning
                    // line followed by the info line. With RejectOnOverfill true, with a plain
                    // FillHeight or with no argument, it gives one error line.
                    Results.Add(new Description(Msg.S(Str.OVERFILL_minus_region_is_darker_than_the_lower_limit_.Dflt), NoRejectOnOverfill ? Description.Kind.Warning : Description.Kind.Error));
                    // The info line follows the downgraded message to explain why it is only a
                    // warning.
                    if (ArgsWithParams != null && !ArgsWithParams.RejectOnOverfill)
                    {
                        Results.Add(new Description(Msg.S(Str.Reject_on_overfill_is_turned_off_.Dflt), Description.Kind.Info));
                    }
                }
                // The ambient underfill line is always an error; no argument changes its kind.
                if ((ResultCode & InspectionUpdateCommands.FillHeightResultCodes.FHR_FillAmbientHigh) == InspectionUpdateCommands.FillHeightResultCodes.FHR_FillAmbientHigh)
                {
                    Results.Add(Msg.S(Str.UNDERFILL_minus_region_is_brighter_than_the_upper_limit_.Dflt));
                }

                return Results;
            }
        }

        static private List<Description> ShowFillHeightSegmentedResults(int specificResultCode, params object[] optionalArgs)
        {
            // The arguments are read before the success check. A wrong type or a missing argument
            // gives null and generic high/low wording.
            Args.FillHeightSegmented Args = optionalArgs.Length > 0 ? optionalArgs[0] as Args.FillHeightSegmented : null;

            // Lines appear in this order: failure, no reference, field of view, high/low lines,
            // then overfill and underfill.
            InspectionUpdateCommands.FillHeightSegResultCodes ResultCode = (InspectionUpdateCommands.FillHeightSegResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_Fail) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }

                // The no-reference line comes before the field-of-view line. ShowFillHeightResults
                // has no such flag.
                if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_NoReference) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_NoReference)
                {
                    Results.Add(Msg.F(Str.No_Reference_Selected.FHS));
                }
                
                if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FOV) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FOV)
                {
                    Results.Add(Msg.S(Str.Regions_are_outside_of_the_image_area_.Dflt));
                }

                if (Args != null)
                {
                    // Same inversion as in fill height: for container fill level the high and low
                    // flags swap their wording.
                    var NotBottleFillLevel = !Args.DoBottleFillLevel;
                    #region Specific Results (high or low)
                    // Example: _InspectionSpecific2 = 1 builds a record with DoBottleFillLevel
                    // false, so FHSR_FillHighError reads "too low".
                    if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighError) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighError)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_low_.Dflt));
                        }
                        else
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_high_.Dflt));
                        }
                    }
                    if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowError) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowError)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_high_.Dflt));
                        }
                        else
                        {
                            Results.Add(Msg.S(Str.Fill_height_is_too_low_.Dflt));
                        }
                    }
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighWarning) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighWarning)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_low_.Dflt), Description.Kind.Warning));
                        }
                        else
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_high_.Dflt), Description.Kind.Warning));
                        }
                    }
                    if (WarningsOption._Enabled && (ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowWarning) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowWarning)
                    {
                        if (NotBottleFillLevel)
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_high_.Dflt), Description.Kind.Warning));
                        }
                        else
                        {
                            Results.Add(new Description(Msg.S(Str.Fill_height_is_getting_too_low_.Dflt), Description.Kind.Warning));
                        }
                    }
                    #endregion Specific Results (high or low)
                }
                else
                {
                    #region Generic Results (high or low)
                    // Collapses the flags as the fill height decoder does: an error wins over a
                    // warning, and the warning test does not consult WarningsOption._Enabled.
                    bool HasError = (ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighError) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighError
                    || (ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowError) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowError;
                    bool HasWarning = (ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighWarning) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillHighWarning
                        || (ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowWarning) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_FillLowWarning;
                    if (HasError)
                    {
                        Results.Add(Msg.S(Str.Fill_height_is_too_high_or_too_low_.Dflt));
                    }
                    else if (HasWarning)
                    {
                        Results.Add(Msg.S(Str.Fill_height_is_getting_too_high_or_too_low_.Dflt));
                    }
                    #endregion Generic Results (high or low)
                }

                if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_OverFillError) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_OverFillError)
                {
                    var kind = Description.Kind.Error;
                    // An ignored upper limit turns the overfill message into information, so it no
                    // longer reads as a reject reason.
                    if (Args != null && (Args.IgnoredLimits & InspectionUpdateCommands.LimitSides.UpperLimit) == InspectionUpdateCommands.LimitSides.UpperLimit)
                        kind = Description.Kind.Info;
                    // Example: with UpperLimit set in IgnoredLimits the overfill line becomes
                    // Info. The underfill line stays an error unless LowerLimit is set too.
                    Results.Add(new Description(Msg.S(Str.OVERFILL_minus_All_segments_are_filled_.FHS), kind));
                }
                if ((ResultCode & InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_UnderFillError) == InspectionUpdateCommands.FillHeightSegResultCodes.FHSR_UnderFillError)
                {
                    var kind = Description.Kind.Error;
                    // An ignored lower limit does the same for underfill.
                    if (Args != null && (Args.IgnoredLimits & InspectionUpdateCommands.LimitSides.LowerLimit) == InspectionUpdateCommands.LimitSides.LowerLimit)
                        kind = Description.Kind.Info;
                    // With no argument, or with IgnoredLimits None as built from DDBResultsInfo,
                    // this line is an error.
                    Results.Add(new Description(Msg.S(Str.UNDERFILL_minus_All_segments_have_no_liquid_.FHS), kind));
                }

                return Results;
            }
        }

        /// <summary>
        /// Registration and orientation share one set of template result codes; the type argument
        /// does not change the output.
        /// </summary>
        static private List<Description> ShowTemplateMatchResults(InspectionUpdateCommands.InspectionTypeDef inspectionType, int specificResultCode)
        {
            // Shared by template registration and template orientation through thin wrappers.
            InspectionUpdateCommands.TemplateMatchResultCodes ResultCode = (InspectionUpdateCommands.TemplateMatchResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_Fail) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_OutOfMemory) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_OutOfMemory)
                {
                    Results.Add(Msg.F(Str.Out_of_Memory.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_PreviousRegisterFailed) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_PreviousRegisterFailed)
                {
                    Results.Add(Msg.S(Str.Previous_registration_failed_.TemplateMatch));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_TemplateLoadFailed) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_TemplateLoadFailed)
                {
                    Results.Add(Msg.S(Str.Loading_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_PreprocessFailed) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_PreprocessFailed)
                {
                    Results.Add(Msg.S(Str.Preprocessing_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_RegisterFailed) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_RegisterFailed)
                {
                    Results.Add(Msg.S(Str.Registering_the_template_failed_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_RegionFOVError) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_RegionFOVError)
                {
                    Results.Add(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt));
                }
                // The horizontal and vertical correction lines become errors through the implicit
                // conversion.
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_HorizontalCorrection) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_HorizontalCorrection)
                {
                    // These two lines are passed as literal text through Msg.L rather than as
                    // table entries.
                    Results.Add(Msg.L("@Horizontal Correction"));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_VerticalCorrection) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_VerticalCorrection)
                {
                    Results.Add(Msg.L("@Vertical Correction"));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_ImageScale) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_ImageScale)
                {
                    Results.Add(Msg.S(Str.Image_scale_is_out_of_tolerance_.Dflt));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_TranslationStoN) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_TranslationStoN)
                {
                    Results.Add(Msg.S(Str.Registration_strength_is_too_low_.TemplateRegistration));
                }
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_RotationStoN) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_RotationStoN)
                {
                    Results.Add(Msg.S(Str.Orientation_strength_is_too_low_.TemplateRegistration));
                }
                // Scale strength reuses the image scale message, so when ImageScale and ScaleStoN
                // are both set the same line is listed twice.
                if ((ResultCode & InspectionUpdateCommands.TemplateMatchResultCodes.TMR_ScaleStoN) == InspectionUpdateCommands.TemplateMatchResultCodes.TMR_ScaleStoN)
                {
                    Results.Add(Msg.S(Str.Image_scale_is_out_of_tolerance_.Dflt));
                }
                return Results;
            }
        }

        static private List<Description> ShowTemplateOrientationResults(int specificResultCode)
        {
            // Passes ITD_TemplateOrient, which ShowTemplateMatchResults does not read.
            return ShowTemplateMatchResults(InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateOrient, specificResultCode);
        }

        static private List<Description> ShowTemplateRegistrationResults(int specificResultCode)
        {
            // Passes ITD_TemplateRegistration, which likewise has no effect on the output.
            return ShowTemplateMatchResults(InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateRegistration, specificResultCode);
        }


        static private List<Description> ShowHALCON_PatternRegistrationResults(int specificResultCode)
        {
            // Most detail lines are literal strings wrapped in new Description, which makes them
            // errors.
            InspectionUpdateCommands.PatternResultCodes ResultCode = (InspectionUpdateCommands.PatternResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.PatternResultCodes.PRC_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_Fail) == InspectionUpdateCommands.PatternResultCodes.PRC_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_PreprocessFailed) == InspectionUpdateCommands.PatternResultCodes.PRC_PreprocessFailed)
                {
                    Results.Add(new Description(Msg.S("`Preprocessing the pattern failed.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_SeedLoadFailed) == InspectionUpdateCommands.PatternResultCodes.PRC_SeedLoadFailed)
                {
                    Results.Add(new Description(Msg.S("`Failed to load the seed image.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_PatternCreateFailed) == InspectionUpdateCommands.PatternResultCodes.PRC_PatternCreateFailed)
                {
                    Results.Add(new Description(Msg.S("`No Pattern Created.  Check sensitivity or choose a higher contrast feature.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_IncorrectPatterns) == InspectionUpdateCommands.PatternResultCodes.PRC_IncorrectPatterns)
                {
                    // The wrong-pattern-count check follows the no-pattern check, and both can be
                    // listed.
                    Results.Add(new Description(Msg.S("`Error -- wrong number of patterns found.  Check sensitivity or choose a higher contrast feature.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_RegisterFailed) == InspectionUpdateCommands.PatternResultCodes.PRC_RegisterFailed)
                {
                    Results.Add(new Description(Msg.S("`Registering the pattern failed.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_RegionFOVError) == InspectionUpdateCommands.PatternResultCodes.PRC_RegionFOVError)
                {
                    Results.Add(new Description(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt)));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternResultCodes.PRC_PatternStrength) == InspectionUpdateCommands.PatternResultCodes.PRC_PatternStrength)
                {
                    Results.Add(new Description(Msg.S("`Pattern strength is too low.")));
                }
                return Results;
            }
        }

        static private List<Description> ShowHALCON_PatternDifferenceResults(int specificResultCode)
        {
            // Follows pattern registration, but has a templates-load check and a defect-found line
            // in place of the pattern-count and strength checks.
            InspectionUpdateCommands.PatternDifferenceResultCodes ResultCode = (InspectionUpdateCommands.PatternDifferenceResultCodes)specificResultCode;
            if (ResultCode == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_Success)
            {
                List<Description> Results = new List<Description>();
                Results.Add(new Description(Msg.F(Str.Success.Dflt), Description.Kind.Info));
                return Results;
            }
            else
            {
                List<Description> Results = new List<Description>();
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_Fail) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_Fail)
                {
                    Results.Add(Msg.F(Str.General_Failure.Inspection));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_PreprocessFailed) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_PreprocessFailed)
                {
                    Results.Add(new Description(Msg.S("`Preprocessing the pattern failed.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_SeedLoadFailed) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_SeedLoadFailed)
                {
                    Results.Add(new Description(Msg.S("`Failed to load the seed image.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_TemplatesLoadFailed) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_TemplatesLoadFailed)
                {
                    Results.Add(new Description(Msg.S("`Failed to load the template images.  Make sure you have performed a Learn.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_PatternCreateFailed) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_PatternCreateFailed)
                {
                    Results.Add(new Description(Msg.S("`No Pattern Created.  Be sure to position the pattern region over a sufficiently defined pattern.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_RegisterFailed) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_RegisterFailed)
                {
                    Results.Add(new Description(Msg.S("`Registering the pattern failed.")));
                }
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_RegionFOVError) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_RegionFOVError)
                {
                    Results.Add(new Description(Msg.S(Str.Region_is_not_fully_inside_image_.Dflt)));
                }
                // A located defect is reported last, as an error.
                if ((ResultCode & InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_DefectFound) == InspectionUpdateCommands.PatternDifferenceResultCodes.PDRC_DefectFound)
                {
                    Results.Add(new Description(Msg.S("`A defect was located in the inspection region.")));
                }
                return Results;
            }
        }

        #endregion show*Results() : InspectionUpdateCommands

        #region show*Results() : InspectionEditCommands
        /// <summary>
        /// Regions produce no results, so there is never anything to list.
        /// </summary>
        static private List<Description> ShowDefaultRegionResults()
        {
            // Takes no result code, so the dispatcher does not pass one.
            return new List<Description>(0);
        }

        /// <summary>
        /// Enhancements likewise produce no results.
        /// </summary>
        static private List<Description> ShowDefaultEnhancementResults()
        {
            // Takes no result code either; the list is always empty.
            return new List<Description>(0);
        }
        #endregion show*Results() : InspectionEditCommands

        /// <summary>
        /// Derives the optional arguments from the result info and then decodes. Only the two
        /// fill-height types yield arguments; all others decode with none.
        /// </summary>
        public static List<Description> GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef inspectionType, int specificResultCode, DDBResultsInfo info)
        {
            // Example: ITD_FillHeightSegmentedAlgorithm with _InspectionSpecific2 = 3 yields one
            // FillHeightSegmented with bottle wording, which the segmented decoder then reads as
            // its first argument.
            var args = Args.FromDDBResultsInfo(inspectionType, info);
            // The Args[] array is passed on as the params array itself, not wrapped in another
            // array.
            return GetResultDescriptions(inspectionType, specificResultCode, args);
        }

        /// <summary>
        /// Maps an inspection type to its decoder. Types with no decoder, and the default case,
        /// give an empty list and never null.
        /// </summary>
        public static List<Description> GetResultDescriptions(InspectionUpdateCommands.InspectionTypeDef inspectionType, int specificResultCode, params Args[] optionalArgs)
        {
            // Only the fill height, fill height segmented and if/else types receive optionalArgs.
            // Every other decoder gets the code alone, so arguments passed for those types are
            // ignored.
            switch (inspectionType)
            {
                //No results for regions and enhancements
                case InspectionUpdateCommands.InspectionTypeDef.ITD_PolygonRegion:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_CircleRingRegion:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_RectangleRegion:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_AdaptiveRegion:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_DualRectanglesRegion:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_CylindricalRegion:
                {
                    // Regions always give an empty list, whatever the code.
                    return ShowDefaultRegionResults();
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_PowerEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_AbsDiffEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_ClippingEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorDistanceEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_MaxEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_MinEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_SubtractBiasEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_StretchGrayshadesEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_BinaryEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorExtractionEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorLABEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorReplaceEnhancement:
                case InspectionUpdateCommands.InspectionTypeDef.ITD_SmoothingFilterEnhancement:
                {
                    // Enhancements always give an empty list, whatever the code.
                    return ShowDefaultEnhancementResults();
                }


                case InspectionUpdateCommands.InspectionTypeDef.ITD_AmbientAlgorithm:
                {
                    // Ambient, and the nine cases that follow it, map to decoders that return an
                    // empty list.
                    return ShowAmbientResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_ContrastAlgorithm:
                {
                    return ShowContrastResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_MeasurementAlgorithm:
                {
                    return ShowMeasurementResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_EmptyPocketAlgorithm:
                {
                    return ShowEmptyPocketResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_LightMeterAlgorithm:
                {
                    return ShowLightMeterResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_DistributionAlgorithm:
                {
                    return ShowDistributionResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_MassCompareAlgorithm:
                {
                    return ShowMassCompareResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_MassEmptyPocketAlgorithm:
                {
                    return ShowMassEmptyPocketResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_NylonDetection:
                {
                    return ShowNylonDetectionResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_LimitCheckAlgorithm:
                {
                    return ShowLimitCheckResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightAlgorithm:
                {
                    // Args[] converts to object[] by array covariance. The array therefore arrives
                    // as the decoder's params array, and optionalArgs[0] there is the caller's
                    // first Args.
                    return ShowFillHeightResults(specificResultCode, optionalArgs);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightSegmentedAlgorithm:
                {
                    // The segmented decoder reads its argument before the success test, but a
                    // success code still gives just the Success line.
                    return ShowFillHeightSegmentedResults(specificResultCode, optionalArgs);
                }

                // High-frequency fill height shares the limit-check decoder, which currently adds
                // no messages.
                case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightHFAlgorithm:
                {
                    return ShowLimitCheckResults(specificResultCode);                    
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_BarcodeAlgorithm:
                {
                    // The barcode algorithm shares its decoder with barcode registration.
                    return ShowBarcodeResults(specificResultCode);
                }

                // X-ray fill height also shares the limit-check decoder.
                case InspectionUpdateCommands.InspectionTypeDef.ITD_FillHeightXRayAlgorithm:
                {
                    return ShowLimitCheckResults(specificResultCode);                    
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_BMIDCorrelation:
                {
                    return ShowBMIDCorrelationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureCorrelation:
                {
                    return ShowFeatureCorrelationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_ColorDotCorrelation:
                {
                    // The color dot decoder has no success shortcut and always lists at least one
                    // line.
                    return ShowColorDotCorrelationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_AlphaNumericCorrelation:
                {
                    return ShowAlphaNumericCorrelationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_CodeReaderAlgorithm:
                {
                    // Code reader and the OCR correlation type read the same enum through separate
                    // decoders.
                    return ShowCodeReaderResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_SplitDetectionAlgorithm:
                {
                    return ShowSplitDetectionResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_SplitDetection_NL_Algorithm:
                {
                    return ShowSplitDetection_NL_Results(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OCRCorrelation:
                {
                    // Gives the same lines as the code reader case for the same code.
                    return ShowHALCON_OCRCorrelationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OvalScratch_Algorithm:
                {
                    return ShowHALCON_OvalScratch_Results(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OvalDent_Algorithm:
                {
                    return ShowHALCON_OvalDent_Results(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_OvalDent_V2_Algorithm:
                {
                    return ShowHALCON_OvalDent_V2_Results(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_FinishRegistration:
                {
                    // Finish registration is the only decoder that first checks the code against
                    // the enum's named bits.
                    return ShowFinishRegistrationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureRegistration:
                {
                    // Feature registration and feature detect both end in ShowFeatureResults.
                    return ShowFeatureRegistrationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_FeatureDetectAlgorithm:
                {
                    // Detect goes through its own wrapper to the same shared decoder.
                    return ShowFeatureDetectResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HoughRegistration:
                {
                    return ShowHoughResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_RadialEdgeRegistration:
                {
                    return ShowRadialEdgeResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_CenterOfMassRegistration:
                {
                    return ShowCenterOfMassResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_CenterlineRegistration:
                {
                    return ShowCenterlineResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_ShapeCheckAlgorithm:
                {
                    return ShowShapeCheckResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_DistanceMeasurement:
                {
                    return ShowDistanceMeasurementResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_AngleMeasurement:
                {
                    // The angle decoder also reads the retro-limits mode packed into bits 17 and
                    // 18 of the code.
                    return ShowAngleMeasurementResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_ClosureAngleMeasurement:
                {
                    return ShowClosureAngleMeasurementResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_IfElseLogicalOperation:
                {
                    // The if/else type receives the caller's arguments here, but the
                    // DDBResultsInfo overload supplies none for it.
                    return ShowIfElseOperationResults(specificResultCode, optionalArgs);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_LockingRingRegistration:
                {
                    return ShowLockingRingResults(specificResultCode);
                }

                // Registration and algorithm forms of measure extract share one decoder.
                case InspectionUpdateCommands.InspectionTypeDef.ITD_MeasureExtractRegistration:
                {
                    // Measure extract registration and the measure extract algorithm share this
                    // decoder.
                    return ShowMeasureExtractResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_LabelSkewExtractAlgorithm:
                {
                    return ShowLabelSkewResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_MeasureExtractAlgorithm:
                {
                    // Gives the same lines as the registration case for the same code.
                    return ShowMeasureExtractResults(specificResultCode);
                }

                // Barcode registration uses the same result codes as the barcode algorithm.
                case InspectionUpdateCommands.InspectionTypeDef.ITD_BarcodeRegistration:
                {
                    // Barcode registration reads BarcodeResultCodes like the algorithm.
                    return ShowBarcodeResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_PatternRegistration:
                {
                    return ShowHALCON_PatternRegistrationResults(specificResultCode);
                }

                case InspectionUpdateCommands.InspectionTypeDef.ITD_HALCON_PatternDifference:
                {
                    return ShowHALCON_PatternDifferenceResults(specificResultCode);
                }


                case InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateRegistration:
                {
                    // Template registration and template orientation decode through
                    // ShowTemplateMatchResults.
                    return ShowTemplateRegistrationResults(specificResultCode);
                }
                case InspectionUpdateCommands.InspectionTypeDef.ITD_TemplateOrient:
                {
                    // Orientation decodes the same flags as registration.
                    return ShowTemplateOrientationResults(specificResultCode);
                }
                case InspectionUpdateCommands.InspectionTypeDef.ITD_PMOrient:
                {
                    // PMOrient goes to a decoder that lists nothing.
                    return ShowPatternMatchOrientationResults(specificResultCode);
                }
                default:
                {
                    // Unknown types give an empty list, just like types with nothing to decode, so
                    // an empty result cannot tell the two apart.
                    return new List<Description>(0);
                }
            }
        }
    }
}
