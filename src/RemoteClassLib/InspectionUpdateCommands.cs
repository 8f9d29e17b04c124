/*
 * Declares the sizes, enums and byte-packed structures used for inspection update data. Every
 * structure is laid out sequentially with one-byte packing and one-byte booleans, so its field
 * order and sizes form a fixed memory layout for marshaling. Several enums number their members
 * upward from Offset. Structures that hold a fixed set of same-typed members spell each one out as
 * its own field, because C# fixed buffers accept only primitive element types. They expose
 * switch-based getters and setters that map an enum value or a 1-based index onto those fields.
 * All of these are value types, so getters hand back copies and setters change only the variable
 * they are called on.
 */
using System;
using System.Runtime.InteropServices;

using NumberRepresentation = RemoteClassLib.InspectionUpdateCommands.NumberType.Representation;

using Misc.Attributes;
using Misc.Exceptions;
using Misc.Reflection;

namespace RemoteClassLib {
    public unsafe static partial class InspectionUpdateCommands {
        /// <summary>
        /// Shift count used to build Offset; changing it moves the base that the enum values below
        /// are written against, but those enum values are literals and would not follow.
        /// </summary>
        public const int BitOffset   = 16;
        /// <summary>
        /// The enums in this file start at this number and count up by one, so for example
        /// AR_CorrectionMode.BadPointRemoval is 65540, which is Offset + 4.
        /// </summary>
        public const int Offset      = 1 << BitOffset;        // 65536

        #region Sizes & Offsets
        /// <summary>
        /// The fixed char buffers in BMIDDefinition and BMIDCorrelationData are sized with the
        /// literal 512 rather than this constant, so editing PATH_SIZE does not resize them.
        /// </summary>
        public const int PATH_SIZE         = 512;
        public const int FILE_NAME_SIZE    = 256;
        public const int BARCODE_MAX_SIZE  = 256;
        public const int MAX_MP_PARTS      = 1024;
        public const int MAX_CORR_LABEL    = 10;
        public const int CODE_MAX_SIZE     = 256;

        public const int DATE_MAX_SIZE = 256;   // AI Reports
        public const int MAX_RETROSPEC_DISTRIBUTION_ELEMENTS = 256;   // SPC Reports
        public const int MAX_CUSTOM_COLORS = 8;
        public const int MAX_CUSTOM_COLOR_NAME = 32;
        public const int MAX_CALIBRATION_VALUES = 15;
        public const int MAX_FHS_SEGMENTS = 32;
        public const int MAX_ANC_IDCODES = 64;
        public const int MAX_ANC_TEMPLATES = 100;
        public const int TEMPLATE_IDCODE_LEN = 10;
        /// <summary>
        /// Derived from the ID code length: 10 + 30 gives 40.
        /// </summary>
        public const int TEMPLATE_FILENAME_LEN = (TEMPLATE_IDCODE_LEN + 30);
        public const int MAX_REFERENCE_PATTERN = 5092;

        /// <summary>
        /// Wraps a plain int index so it cannot be mixed up with other integers by accident. It
        /// converts to int implicitly but offers no conversion back, so a value must be built with
        /// the constructor.
        /// </summary>
        public struct RealTimeSensorIndex {
            /// <summary>
            /// Returns a new instance holding -1 on every read. Note that
            /// default(RealTimeSensorIndex) holds 0, not this -1 value.
            /// </summary>
            static public RealTimeSensorIndex _Undefined { get { return new RealTimeSensorIndex(-1); } }

            private readonly int m_index;
            public RealTimeSensorIndex(int    index) { m_index = index; }
            /// <summary>
            /// Implicit, so an index can be passed wherever an int is expected, e.g. new
            /// RealTimeSensorIndex(3) used as an int gives 3.
            /// </summary>
            unsafe public static implicit operator int(RealTimeSensorIndex src) { return src.m_index; }
        }

        #endregion Sizes & Offsets

        #region Misc structures

        #region Region correction & creation
        /// <summary>
        /// Members are numbered Offset + 0 through Offset + 4. The numeric values, not the names,
        /// are what get stored in the packed structures, so existing numbers must not be changed.
        /// </summary>
        public enum AR_CorrectionMode {
            [EnumItemDisplayName        (1423, 0, "@No Correction")]
            [LocalizedDescription       (1424, 0, "@Do not attempt to correct the results of the registration.")]
            NoCorrection = 65536,

            [LocalizedDescription       (1426, 0, "@Apply a simple smoothing filter to the results of the registration.")]
            [EnumItemDisplayName        (1425, 1, "@Simple Smoothing")]
            SimpleSmoothing = 65537,

            [EnumItemDisplayName        (1427, 0, "@Circular Smoothing")]
            [LocalizedDescription       (1428, 0, "@Apply a simple smoothing filter to a circular feature for best results.")]
            PolarSmoothing = 65538,

            [LocalizedDescription       (1430, 0, "@Correct missing and bad points in the two sets of edge locations.")]
            [EnumItemDisplayName        (1429, 0, "@Dual Edge Correction")]
            DualEdgeCorrection = 65539,

            [EnumItemDisplayName        (1431, 0, "@Bad Point Removal")]
            [LocalizedDescription       (1432, 0, "@Remove any bad points from the input data points.")]
            BadPointRemoval = 65540
        }

        /// <summary>
        /// Two members numbered Offset and Offset + 1.
        /// </summary>
        public enum AR_CreationMode {
            [LocalizedDescription       (1413, 0, "@The region is created from the results of the registration.")]
            [EnumItemDisplayName        (1412, 1, "@Adapting Region")]
            AdaptingRegion = 65536,

            [LocalizedDescription       (1414, 0, "@The region is learned from the registration and then used for every part. The region can be manually edited to improve performance.")]
            [EnumItemDisplayName        (1415, 1, "@Fixed Region")]
            FixedRegion = 65537
        }

        /// <summary>
        /// Members run from Offset (RegionFitToCircle) to Offset + 4 (RegionCustomPolygon) in
        /// declaration order.
        /// </summary>
        public enum AR_RegionStyle {
            [LocalizedDescription       (1417, 0, "@Fit the registration points to a circle.")]
            [EnumItemDisplayName        (1416, 0, "@Fit to Circle")]
            RegionFitToCircle = 65536,

            [EnumItemDisplayName        (13, 0, "@Polygon")]
            [LocalizedDescription       (1418, 0, "@Create a polygon region from the registration results.")]
            RegionPolygon = 65537,

            [LocalizedDescription       (1419, 0, "@Create a unique ribbon style region that has a uniform width around the given points.")]
            [EnumItemDisplayName        (78, 0, "@Ribbon")]
            RegionRibbon = 65538,

            [LocalizedDescription       (1420, 0, "@Create a unique ribbon style region that has a uniform width around the given points with the ends connecting to form a loop.")]
            [EnumItemDisplayName        (79, 0, "@Loop")]
            RegionLoop = 65539,

            [LocalizedDescription       (1422, 0, "@Create a unique polygon based on two sets of edge points.")]
            [EnumItemDisplayName        (1421, 0, "@Custom 2 Sided Polygon")]
            RegionCustomPolygon = 65540
        }
        #endregion Region correction & creation

        #region struct NumberType
        /// <summary>
        /// With one-byte packing this is two four-byte integers back to back: the representation
        /// enum, which has the default int underlying type, then the width in bits.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct NumberType {     // Matched to MIL Enumerations
            public NumberRepresentation _Representation;
            public int _Width_bits;

            public NumberType(NumberRepresentation representation, int width_bits) {
                _Representation = representation;
                _Width_bits     = width_bits;
            }

            /// <summary>
            /// Maps a CLR numeric type to a representation plus a bit width, with widths written as
            /// bytes times 8. For example typeof(ushort) gives UInt with 2 * 8 = 16 bits, and
            /// typeof(double) gives Float_Double with 64. Any other type, such as bool, char or
            /// decimal, throws NotSupportedException.
            /// </summary>
            public static NumberType forType(Type t) {
                if      (t == typeof(float))    { return new NumberType(NumberRepresentation.Float_Single,  32); }
                else if (t == typeof(double))   { return new NumberType(NumberRepresentation.Float_Double,  64); }
                else if (t == typeof(sbyte))    { return new NumberType(NumberRepresentation.Int,        1 *  8); }
                else if (t == typeof(short))    { return new NumberType(NumberRepresentation.Int,        2 *  8); }
                else if (t == typeof(int))      { return new NumberType(NumberRepresentation.Int,        4 *  8); }
                else if (t == typeof(long))     { return new NumberType(NumberRepresentation.Int,        8 *  8); }
                else if (t == typeof(byte))     { return new NumberType(NumberRepresentation.UInt,       1 *  8); }
                else if (t == typeof(ushort))   { return new NumberType(NumberRepresentation.UInt,       2 *  8); }
                else if (t == typeof(uint))     { return new NumberType(NumberRepresentation.UInt,       4 *  8); }
                else if (t == typeof(ulong))    { return new NumberType(NumberRepresentation.UInt,       8 *  8); }
                else throw new NotSupportedException(String.Format(
                    "Representation of type {0} as {1} is not supported"
                    , Reflection.Name.get(t)
                    , Reflection.Name.get(typeof(NumberType))));
            }

            /// <summary>
            /// Members take the implicit values 0 to 3 in declaration order, and those integers are
            /// what NumberType carries, so reordering them changes the stored meaning.
            /// </summary>
            public enum Representation {
                Float_Single,
                Float_Double,
                Int,
                UInt
            }
        }
        #endregion struct NumberType

        #region AlgorithmExtremes & Measurement Tests
        #region struct AlgorithmExtremes & Measurement Tests
        /// <summary>
        /// Packed measurement settings followed by four inline test slots. The slots are addressed
        /// through E_CI_WHICH_TEST by SetTest and GetTest rather than by their numbered names.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AlgorithmMeasurement {
            // Details
            public double NominalValue;
            public double CalibrationFactor;
            public DimensionUnits CalibrationUnit;
            public int ContinuitySizeMin;
            public int ContinuitySizeMax;
            /// <summary>
            /// Marshaled as a single byte instead of the default four-byte Boolean, which keeps the
            /// packed layout tight.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)] public bool IsEnabled;

            // Tests
            public AlgorithmMeasurementTest Test0;
            public AlgorithmMeasurementTest Test1;
            public AlgorithmMeasurementTest Test2;
            public AlgorithmMeasurementTest Test3;

            /// <summary>
            /// Counts the declared values of E_CI_WHICH_TEST through reflection on every read. If
            /// that enum gains a member, this count grows but there is no fifth Test field, and
            /// SetTest and GetTest would throw for the new value.
            /// </summary>
            public static int _TestCount { get { return Enum.GetValues(typeof(E_CI_WHICH_TEST)).Length; } }

            /// <summary>
            /// Writes into a field of this struct. Calling it on a copy, such as a value returned
            /// by GetMeasurement, changes only that copy and leaves the owning
            /// MeasurementInspectionData untouched.
            /// </summary>
            public void SetTest(E_CI_WHICH_TEST ndx, AlgorithmMeasurementTest test) {
                switch (ndx) {
                    // Slot order is fixed: eNominal goes to Test0, eAverage to Test1, eRange to
                    // Test2 and eContinuity to Test3.
                    case E_CI_WHICH_TEST.eNominal:          Test0 = test; break;
                    case E_CI_WHICH_TEST.eAverage:          Test1 = test; break;
                    case E_CI_WHICH_TEST.eRange:            Test2 = test; break;
                    case E_CI_WHICH_TEST.eContinuity:       Test3 = test; break;
                    default:
                        // Reached for any value outside the four handled cases, for example an
                        // integer cast to E_CI_WHICH_TEST.
                        throw new IllegalDefaultCase(ndx);
                }
            }

            /// <summary>
            /// Returns a copy of the selected test. To persist a change, write the test back with
            /// SetTest on the owning variable.
            /// </summary>
            public AlgorithmMeasurementTest GetTest(E_CI_WHICH_TEST ndx) {
                switch (ndx) {
                    case E_CI_WHICH_TEST.eNominal:          return Test0;
                    case E_CI_WHICH_TEST.eAverage:          return Test1;
                    case E_CI_WHICH_TEST.eRange:            return Test2;
                    case E_CI_WHICH_TEST.eContinuity:       return Test3;

                    default:
                        throw new IllegalDefaultCase(ndx);
                }
            }
        }
        #endregion struct AlgorithmExtremes & Measurement Tests

        #region struct MeasurementInspectionData
        /// <summary>
        /// The attribute still applies to the struct after the blank line. Field order from here
        /// down is the packed layout, so inserting or reordering fields shifts every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]

        public struct MeasurementInspectionData {
            /// <summary>
            /// The shared base block comes first, ahead of the inspection-specific fields.
            /// </summary>
            public InspectionBaseData BaseParams;
            
            public NumberType NumberTypeInfo;
            public RegionExtraction RegionExtractMethod;
            public int SampleCount;
            public IntRangeData GapAllowance;
            public E_CI_COLORTYPE ColorFeatureType;
            public double ContrastLimitError;
            public double ContrastLimitWarning;
            public FuzzyEdgeRemoval FuzzyEdgeRemovalLevel;
            public IntRangeData WidthRange;  // Radial
            public E_CI_FTYPE FeatureType;
            public IntRangeData BorderSharpness;
            public EFeatureSelectionLogic FeatureSelectionLogic;
            public double Balance;
            public EBalanceMode BalanceMode;

            #region struct AlgorithmExtremes & Measurement Tests
            /// <summary>
            /// Three full AlgorithmMeasurement blocks, each with its own four tests, selected by
            /// E_CI_CIRC_MEASURE.
            /// </summary>
            public AlgorithmMeasurement Measurement_Inner;
            public AlgorithmMeasurement Measurement_Outer;
            public AlgorithmMeasurement Measurement_Width;
            #endregion struct AlgorithmExtremes & Measurement Tests


            // Calibration
            public E_CI_CALIBRATION_MODE CalibrationMode;
            /// <summary>
            /// These calibration fields are separate from the CalibrationFactor and CalibrationUnit
            /// inside each AlgorithmMeasurement, and nothing in this file copies one into the
            /// other.
            /// </summary>
            public double CalibrationFactor;
            public DimensionUnits CalibrationUnit;

            // Scaling
            public double InnerScaleFactor;
            public double OuterScaleFactor;
            public double WidthScaleFactor;

            #region struct MeasurementInspectionData - AlgorithmExtremes
            /// <summary>
            /// Replaces the whole selected measurement, including all four of its tests.
            /// </summary>
            public void SetMeasurement(E_CI_CIRC_MEASURE ndx, AlgorithmMeasurement measurement) {
                switch (ndx) {
                    case E_CI_CIRC_MEASURE.eInnerDiameter:  Measurement_Inner = measurement; break;
                    case E_CI_CIRC_MEASURE.eOuterDiameter:  Measurement_Outer = measurement; break;
                    case E_CI_CIRC_MEASURE.eAnnularWidth:   Measurement_Width = measurement; break;

                    default:
                        throw new IllegalDefaultCase(ndx);
                }
            }

            /// <summary>
            /// Returns a copy, so changing the result does not change this struct. Use
            /// SetMeasurement or SetTestForMeasurement to store changes.
            /// </summary>
            public AlgorithmMeasurement GetMeasurement(E_CI_CIRC_MEASURE ndx) {
                switch (ndx) {
                    case E_CI_CIRC_MEASURE.eInnerDiameter:  return Measurement_Inner;
                    case E_CI_CIRC_MEASURE.eOuterDiameter:  return Measurement_Outer;
                    case E_CI_CIRC_MEASURE.eAnnularWidth:   return Measurement_Width;

                    default:
                        throw new IllegalDefaultCase(ndx);
                }
            }

            /// <summary>
            /// Calls SetTest directly on the field, so the change lands in this struct rather than
            /// in a copy. For example, (eOuterDiameter, eRange, t) sets Measurement_Outer.Test2 to
            /// t. A bad measure index throws here, and a bad test index throws from SetTest.
            /// </summary>
            public void SetTestForMeasurement(E_CI_CIRC_MEASURE ndxMeasure, E_CI_WHICH_TEST ndxTest, AlgorithmMeasurementTest test) {
                switch (ndxMeasure) {
                    case E_CI_CIRC_MEASURE.eInnerDiameter:      Measurement_Inner.SetTest(ndxTest, test); break;
                    case E_CI_CIRC_MEASURE.eOuterDiameter:      Measurement_Outer.SetTest(ndxTest, test); break;
                    case E_CI_CIRC_MEASURE.eAnnularWidth:       Measurement_Width.SetTest(ndxTest, test); break;

                    default:
                        throw new IllegalDefaultCase(ndxMeasure);
                }
            }
            #endregion struct MeasurementInspectionData - AlgorithmExtremes
        };
        #endregion struct MeasurementInspectionData
        #endregion AlgorithmExtremes & Measurement Tests

        #region enum AR_RibbonOffsetStyle
        /// <summary>
        /// Two members numbered Offset and Offset + 1.
        /// </summary>
        public enum AR_RibbonOffsetStyle {
            /// <summary>
            /// The description of ROS_Proportional contains a {0} placeholder and refers to id
            /// 1452, the same id given to the display name of ROS_Distance.
            /// </summary>
            [EnumItemDisplayName        (1450, 0, "@Proportional Scaling")]
            [LocalizedDescription       (3949, 0, 1452, 0, "@Moves the vertices away from or toward to the polygon center by an amount proportional to the distance of the vertex farthest away from the center. This distorts the shape less than '{0}', in particular for close to circular shapes.", null)]
            ROS_Proportional = 65536,

            [EnumItemDisplayName        (1452, 0, "@Distance Offset")]
            [LocalizedDescription       (3950, 0, "@Moves the vertices away from the polygon center a given offset; this distorts the shape and is used for mirrored or repeated shapes.")]
            ROS_Distance = 65537
        }
        #endregion enum AR_RibbonOffsetStyle

        /// <summary>
        /// Packed as the base block, then a one-byte enabled flag, then an int gray level, then the
        /// region extraction setting.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AbsDiffData {
            public InspectionBaseData BaseParams;
            [MarshalAs(UnmanagedType.U1)] public bool _Enabled;
            public int _GrayLevel;
            public RegionExtractions RegionExtractMethod;
        };
        /// <summary>
        /// Update message layout: the update header comes first and is followed immediately by the
        /// data block.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct AbsDiffUpdate {
            public UpdateBaseStruct BaseData;
            public AbsDiffData Data;
        };
        #endregion Misc structures

        #region struct BMIDCorrelationData
        /// <summary>
        /// A large packed value: 45 inline BMIDDefinition fields, each carrying two 512-char
        /// buffers, so 45 × 2 × 512 = 46080 chars of path storage before the program directory
        /// buffer. Every by-value copy moves all of it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]

        public struct BMIDCorrelationData {
            // --------- Base Data ---------
            public InspectionBaseData BaseParams;
            public RadialSamples _RadialSamples;
            public AngularSamples _AngularSamples;
            public DownsizeLevel _DownsizeLevel;

            public GrainFilteringTechnique _GrainReductionTechnique;
            public int _GrainReductionLevel;
            public ContrastFilteringTechnique _ContrastCompressionTechnique;
            public int _ContrastCompressionLevel;
            [MarshalAs(UnmanagedType.U1)] public bool _UseHann;
            [MarshalAs(UnmanagedType.U1)] public bool _UseHPFilter;

            public int _PolarInnerRadius;
            public double _PolarOuterRadiusPercentage;

            // --------- (Old)Tolerances Data ---------
            public double _SeparationRatioError;
            public double _SeparationRatioWarning;

            // --------- Template Correlations ---------
            public RegistrationCorrelationNormalization _RegistrationNormalization;
            public double _RegistrationNormalizationGain;

            public RotationCorrelationNormalization _RotationNormalization;
            public double _RotationNormalizationGain;
            public double _RotationStoNError;
            public double _RotationStoNWarning;

            /// <summary>
            /// Marshaled as a single byte.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]  public bool _ScaleEnabled;

            // --------- Designated Rings Inspection Data ---------
            public TemplateRegionType _TemplateRegionType;
            public RingRegionParams _TemplateRing;
            public PointArrayData _TemplatePolygon;
            public PolygonStyle _TemplatePolygonStyle;

            // --------- Body Makers ---------
            public Int32 _BodyMakersDefined;
            public Int32 _MachinePartIndex;
            public Int32 _ReportedBMIDOnFail;

            // --------- Body Makers ---------
            [MarshalAs(UnmanagedType.U1)] public bool _BMIDRejectUnknowns;
            /// <summary>
            /// Numbered from 1. They are read and written by index 1 to 45 through
            /// GetBMIDDefinition and SetBMIDDefinition; index 0 is not valid.
            /// </summary>
            public BMIDDefinition _BM1;
            public BMIDDefinition _BM2;
            public BMIDDefinition _BM3;
            public BMIDDefinition _BM4;

            public BMIDDefinition _BM5;
            public BMIDDefinition _BM6;
            public BMIDDefinition _BM7;
            public BMIDDefinition _BM8;

            public BMIDDefinition _BM9;
            public BMIDDefinition _BM10;
            public BMIDDefinition _BM11;
            public BMIDDefinition _BM12;

            public BMIDDefinition _BM13;
            public BMIDDefinition _BM14;
            public BMIDDefinition _BM15;
            public BMIDDefinition _BM16;

            public BMIDDefinition _BM17;
            public BMIDDefinition _BM18;
            public BMIDDefinition _BM19;
            public BMIDDefinition _BM20;

            public BMIDDefinition _BM21;
            public BMIDDefinition _BM22;
            public BMIDDefinition _BM23;
            public BMIDDefinition _BM24;

            public BMIDDefinition _BM25;
            public BMIDDefinition _BM26;
            public BMIDDefinition _BM27;
            public BMIDDefinition _BM28;

            public BMIDDefinition _BM29;
            public BMIDDefinition _BM30;
            public BMIDDefinition _BM31;
            public BMIDDefinition _BM32;

            public BMIDDefinition _BM33;
            public BMIDDefinition _BM34;
            public BMIDDefinition _BM35;
            public BMIDDefinition _BM36;

            public BMIDDefinition _BM37;
            public BMIDDefinition _BM38;
            public BMIDDefinition _BM39;
            public BMIDDefinition _BM40;

            public BMIDDefinition _BM41;
            public BMIDDefinition _BM42;
            public BMIDDefinition _BM43;
            public BMIDDefinition _BM44;

            public BMIDDefinition _BM45;

            // ------------------------------------
            // Body markers database - root folder.
            // ------------------------------------
            public fixed char _BMIDProgramDirectory[512];

            // ------------------------------------
            // Body markers database - learn iterations to correlate BodyMarkers images
            // ------------------------------------
            public int _BMIDLearnIterations;

            // -------------------------------------
            // --------- Common Information --------
            // -------------------------------------
            public RegionExtraction RegionExtractMethod;

            #region public void GetBMIDDefinition + public void SetBMIDDefinition
            /// <summary>
            /// Copies the selected definition into the out parameter, for example ndx1 = 7 yields
            /// _BM7. Any index outside 1 to 45 throws before the out value is assigned.
            /// </summary>
            public void GetBMIDDefinition(int ndx1, out BMIDDefinition bmidDefinition) {
                switch (ndx1) {
                    case  1: bmidDefinition = this._BM1;  return;
                    case  2: bmidDefinition = this._BM2;  return;
                    case  3: bmidDefinition = this._BM3;  return;
                    case  4: bmidDefinition = this._BM4;  return;
                    case  5: bmidDefinition = this._BM5;  return;
                    case  6: bmidDefinition = this._BM6;  return;
                    case  7: bmidDefinition = this._BM7;  return;
                    case  8: bmidDefinition = this._BM8;  return;
                    case  9: bmidDefinition = this._BM9;  return;
                    case 10: bmidDefinition = this._BM10; return;
                    case 11: bmidDefinition = this._BM11; return;
                    case 12: bmidDefinition = this._BM12; return;
                    case 13: bmidDefinition = this._BM13; return;
                    case 14: bmidDefinition = this._BM14; return;
                    case 15: bmidDefinition = this._BM15; return;
                    case 16: bmidDefinition = this._BM16; return;
                    case 17: bmidDefinition = this._BM17; return;
                    case 18: bmidDefinition = this._BM18; return;
                    case 19: bmidDefinition = this._BM19; return;
                    case 20: bmidDefinition = this._BM20; return;
                    case 21: bmidDefinition = this._BM21; return;
                    case 22: bmidDefinition = this._BM22; return;
                    case 23: bmidDefinition = this._BM23; return;
                    case 24: bmidDefinition = this._BM24; return;
                    case 25: bmidDefinition = this._BM25; return;
                    case 26: bmidDefinition = this._BM26; return;
                    case 27: bmidDefinition = this._BM27; return;
                    case 28: bmidDefinition = this._BM28; return;
                    case 29: bmidDefinition = this._BM29; return;
                    case 30: bmidDefinition = this._BM30; return;
                    case 31: bmidDefinition = this._BM31; return;
                    case 32: bmidDefinition = this._BM32; return;
                    case 33: bmidDefinition = this._BM33; return;
                    case 34: bmidDefinition = this._BM34; return;
                    case 35: bmidDefinition = this._BM35; return;
                    case 36: bmidDefinition = this._BM36; return;
                    case 37: bmidDefinition = this._BM37; return;
                    case 38: bmidDefinition = this._BM38; return;
                    case 39: bmidDefinition = this._BM39; return;
                    case 40: bmidDefinition = this._BM40; return;
                    case 41: bmidDefinition = this._BM41; return;
                    case 42: bmidDefinition = this._BM42; return;
                    case 43: bmidDefinition = this._BM43; return;
                    case 44: bmidDefinition = this._BM44; return;
                    case 45: bmidDefinition = this._BM45; return;
                    // For ndx1 = 0 the message reads "Index: 0; allowed: 1...45".
                    default: throw new IndexOutOfRangeException("Index: " + (ndx1) + "; allowed: 1..." + 45);
                }
            }

            /// <summary>
            /// The ref parameter avoids copying the large definition on the call itself, but the
            /// assignment still copies it into the field. Later edits to the caller's variable
            /// therefore do not reach this struct, and the method must be called on the owning
            /// variable, not on a copy.
            /// </summary>
            public void SetBMIDDefinition(int ndx1, ref BMIDDefinition bmidDefinition) {
                switch (ndx1) {
                    case  1: this._BM1  = bmidDefinition; return;
                    case  2: this._BM2  = bmidDefinition; return;
                    case  3: this._BM3  = bmidDefinition; return;
                    case  4: this._BM4  = bmidDefinition; return;
                    case  5: this._BM5  = bmidDefinition; return;
                    case  6: this._BM6  = bmidDefinition; return;
                    case  7: this._BM7  = bmidDefinition; return;
                    case  8: this._BM8  = bmidDefinition; return;
                    case  9: this._BM9  = bmidDefinition; return;
                    case 10: this._BM10 = bmidDefinition; return;
                    case 11: this._BM11 = bmidDefinition; return;
                    case 12: this._BM12 = bmidDefinition; return;
                    case 13: this._BM13 = bmidDefinition; return;
                    case 14: this._BM14 = bmidDefinition; return;
                    case 15: this._BM15 = bmidDefinition; return;
                    case 16: this._BM16 = bmidDefinition; return;
                    case 17: this._BM17 = bmidDefinition; return;
                    case 18: this._BM18 = bmidDefinition; return;
                    case 19: this._BM19 = bmidDefinition; return;
                    case 20: this._BM20 = bmidDefinition; return;
                    case 21: this._BM21 = bmidDefinition; return;
                    case 22: this._BM22 = bmidDefinition; return;
                    case 23: this._BM23 = bmidDefinition; return;
                    case 24: this._BM24 = bmidDefinition; return;
                    case 25: this._BM25 = bmidDefinition; return;
                    case 26: this._BM26 = bmidDefinition; return;
                    case 27: this._BM27 = bmidDefinition; return;
                    case 28: this._BM28 = bmidDefinition; return;
                    case 29: this._BM29 = bmidDefinition; return;
                    case 30: this._BM30 = bmidDefinition; return;
                    case 31: this._BM31 = bmidDefinition; return;
                    case 32: this._BM32 = bmidDefinition; return;
                    case 33: this._BM33 = bmidDefinition; return;
                    case 34: this._BM34 = bmidDefinition; return;
                    case 35: this._BM35 = bmidDefinition; return;
                    case 36: this._BM36 = bmidDefinition; return;
                    case 37: this._BM37 = bmidDefinition; return;
                    case 38: this._BM38 = bmidDefinition; return;
                    case 39: this._BM39 = bmidDefinition; return;
                    case 40: this._BM40 = bmidDefinition; return;
                    case 41: this._BM41 = bmidDefinition; return;
                    case 42: this._BM42 = bmidDefinition; return;
                    case 43: this._BM43 = bmidDefinition; return;
                    case 44: this._BM44 = bmidDefinition; return;
                    case 45: this._BM45 = bmidDefinition; return;
                    // Same range rule as the getter: indices outside 1 to 45 throw
                    // IndexOutOfRangeException and nothing is written.
                    default: throw new IndexOutOfRangeException("Index: " + (ndx1) + "; allowed: 1..." + 45);
                }
            }
            #endregion public void GetBMIDDefinition + public void SetBMIDDefinition
        }
        #endregion struct BMIDCorrelationData

        #region struct BMIDDefinition
        /// <summary>
        /// Packed as two one-byte flags, two 512-char path buffers and an Int32 ID, in that order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BMIDDefinition {
            [MarshalAs(UnmanagedType.U1)] public bool _BMIDEnabled;
            [MarshalAs(UnmanagedType.U1)] public bool _BMIDRejected;

            /// <summary>
            /// Readers stop at the first zero char, so a stored path must leave a terminating zero
            /// within the 512 chars.
            /// </summary>
            public fixed char _BMIDFilePath[512];

            public fixed char _BMIDSortPath[512];
            public Int32 _BMID_ID;

            /// <summary>
            /// Builds a one-line summary, for example ID 3, enabled, not rejected, with paths "a"
            /// and "b" gives "[3] Ena:True Rej:False FP:a SP:b".
            /// </summary>
            public override string ToString() {
                unsafe {
                    // The buffers live inside a struct that may sit in movable memory, so they are
                    // pinned while their addresses are taken.
                    fixed (char* pFilePath = _BMIDFilePath)
                    fixed (char* pSortPath = _BMIDSortPath) {
                        // Reads chars from the pointer up to the first zero char.
                        var filePath = new string(pFilePath);
                        var sortPath = new string(pSortPath);
                        return "[" + _BMID_ID + "] Ena:" + _BMIDEnabled + " Rej:" + _BMIDRejected + " FP:" + filePath + " SP:" + sortPath;
                    }
                }
            }
        }
        #endregion struct BMIDDefinition
    }
}
