using System;

namespace Misc.Intellispec
{
    /// <summary>
    /// The kinds of sensor of a lane (SensorTypeUtils classifies them).
    /// </summary>
    public enum SensorTypes
    {
        Unspecified = 0,
        Undefined = Unspecified,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        SIM,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Scalar)]
        FHCPHF,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        FHXRay,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        GrayscaleCamera,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        ColorCamera,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Scalar)]
        MassSensor,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Scalar)]
        GateLeakDetector,
        // The kinds the discovery (006) gives the Tallelix heads and the two NSI cameras.
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        HSPICamera,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        NSI_Laser,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        NSI_Contrast,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Camera)]
        ColorBackLight,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Scalar)]
        SMLT_SIMULATION,
        [IsProperSensor, SensorTypeInfo(SensorTypeNode.Scalar)]
        GravelySensor,
        SIMAN = SIM, FHXRAY = FHXRay, Color = ColorCamera, FRONT_COLOR = ColorCamera,
        // The names the inspections call sensors by (the part program loader's: the mass sensor reads a part against its backlight)
        Mass = MassSensor, ProfileBackLight = MassSensor, Xray = FHXRay, GreyScaleCamera = GrayscaleCamera,
        LaserScanner = NSI_Laser,  // the alarm configuration's name of the laser sensor
        NSI_Sensor_PackRight = NSI_Laser, NSI_Sensor_Discrete = NSI_Contrast,  // the NSI setup's names of the two NSI cameras
        AREA_CAMERA = GrayscaleCamera, LINE_CAMERA = ColorCamera,  // the image display configuration's names of the two cameras
        // The names Lane_GUI's main window gives them, and the two kinds it keeps apart from the scalar sensors
        kMass = MassSensor, Simulator = SIM, kFHCLIPSelfInspect = SIM, kFHCLipInspection = FHCPHF, kFHXRay = FHXRay,
        kTimingChart = 100, kMassBox = 101,
        // A scalar result of a vision inspection, which the SPC charts keep apart from the scalar sensors
        VisionInspection = 102,
        // Any sensor, or any camera (a condition that matches every one of them)
        Anything = -1,
        Area_or_Line_Camera = -2,
    }

    /// <summary>A set of sensor kinds (SensorTypeUtils.ConvertToSet).</summary>
    [Flags]
    public enum SensorTypeSet
    {
        None = 0,
        SIM = 1 << 0,
        FHCPHF = 1 << 1,
        FHXRay = 1 << 2,
        GrayscaleCamera = 1 << 3,
        ColorCamera = 1 << 4,
        MassSensor = 1 << 5,
        GateLeakDetector = 1 << 6,
    }

    /// <summary>The applications an inspection system serves (ApplicationTypeUtils).</summary>
    public enum ApplicationType
    {
        eNotSpecified = 0,
    }

    /// <summary>The kinds of image a camera delivers (CameraImageTypeUtils).</summary>
    public enum CameraImageType
    {
        ImageType_Unspecified = 0,
        Undefined = ImageType_Unspecified,
        [IsProperImageType]
        BayerPattern,
    }

    /// <summary>The kinds of data a sensor delivers.</summary>
    public enum SensorDataType
    {
        eSDNoData = 0,
        eGrayscale,
        eColorBayer,
        RGB,
        Line16K_RGB,
        eSDMass,
        eSDTallelix,
    }

    /// <summary>The machine parts that have a standard role (StandardMPIndices).</summary>
    public enum StandardMachinePart
    {
        Cavity = 0,
        Spindle,
        Infeed,
        Outfeed,
        Filler,
        Capper,
    }

    /// <summary>The statistics data set a value belongs to (SPCDataSetHelper).</summary>
    public enum SPCDataSet
    {
        undefined_ = 0,
        Continuous,
        LastN,
        LastSetup,
    }

    /// <summary>A set of statistics data sets.</summary>
    [Flags]
    public enum SPCDataSets
    {
        None = 0,
        Continuous = 1 << 0,
        LastN = 1 << 1,
    }

    /// <summary>The data sets of the SPC report (as SPCDataSets).</summary>
    public static class SPCReportDataSets
    {
        public const SPCDataSets Continuous = SPCDataSets.Continuous;
        public const SPCDataSets LastN = SPCDataSets.LastN;
    }

    /// <summary>What separates a report's columns.</summary>
    public enum ReportColumnSeparator
    {
        Space,
        VertLine,
        Tab,
    }

    /// <summary>A column of the SPC report's value tables.</summary>
    public enum SPCColumn
    {
        SPCCount,
        SPCAvg,
        SPCSTD,
        SPCCp,
        SPCCpk,
        SPCMin,
        SPCMax,
        SPCRejects,
        SPCRejectsPercent,
        AllSPCSizeCauses,
    }

    /// <summary>A set of SPC report columns (bit n for SPCColumn n).</summary>
    [Flags]
    public enum SPCColumns
    {
        None = 0,
        All = (1 << (SPCColumn.AllSPCSizeCauses + 1)) - 1,
    }

    public static class SPCColumnHelper
    {
        public static bool HasColumn(SPCColumns columns, SPCColumn column)
        {
            return ((int)columns & (1 << (int)column)) != 0;
        }
    }

    /// <summary>The kinds of node of the inspection tree.</summary>
    public enum InspectionNodeType
    {
        Root = 0,
        Group,
        InspectionCategory,
        Standard,
        StandardWithPicture,
        StandardWithPictureAndEnable,
        Deprecated_StandardWithEnable,
        Region,
        Registration,
        Measurement,
        Logical,
        Mass,
        PlugInspection,
        GeneralSPC,
        Enhancements,
        Enhancement_Standard,
        TriggerSector,
        AccumulatorSector,
        Setup_CallMasterAlgorithm,
        Setup_AlgorithmListController,
    }

    /// <summary>A set of alarm sources (AlarmSourceTypeHelpers: bit n for AlarmSourceType n).</summary>
    [Flags]
    public enum AlarmSourceTypes
    {
        None = 0,
        Lane = 1 << (int)AlarmSourceType.Lane,
        SourceAll = ~0,
    }

    /// <summary>The units of a value (UniversalUnitsHelper).</summary>
    public enum Units
    {
        _undefined = 0,
        Unity,
        AngularDegrees,
        DegreesCelsius,
        DegreesFahrenheit,
        ArbitraryUnits,
        Inches,
        Millimeters,
        Meters,
        Centimeters,
        Feet,
        MetersPerMinute,
        MetersPerSecond,
        FeetPerMinute,
        Pixels,
        Percent,
        Months,
        Weeks,
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds,
        Microseconds,
        Hertz,
        EncoderTicks,
        Volts,
        VoltsDC,
        MilliAmperes,
        Custom,
        Grams,
        CalUnits,
        NT,
        Megabytes,
        Microns,
        SquarePixels,
        PerPixel,
        PartTrackerOffsetUnits = Percent,  // the percent the part tracker adds to a calibrated length
        // The names the inspections call units by
        Micron = Microns, SquarePixel = SquarePixels, Area = SquarePixels,
        Angle = AngularDegrees, Degrees = AngularDegrees, PERCENT = Percent,
    }
}
