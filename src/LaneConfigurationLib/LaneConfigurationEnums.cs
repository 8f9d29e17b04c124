// The lane configuration's own enumerations, as LaneConfiguration and its helpers use them
// (written for the build: the first commit uses them without declaring them).
using System;

namespace LaneConfigurationLib
{
    /// <summary>The forced reject modes, one save state each (ForcedRejectConfiguration).</summary>
    public enum RejectMode
    {
        RM_AnyPart,
        RM_SingleMachinePart,
        RM_CombinedMachineParts,
        RM_Sampling,
        // Names the forced reject screen uses.
        AnyMachinePart = RM_AnyPart, SingleMachinePart = RM_SingleMachinePart,
        CombinedMachineParts = RM_CombinedMachineParts, SamplingInspections = RM_Sampling,
        // The names of the forced reject screen's other versions (frmForcedReject.Layout, .Start, .ControlStates and .Status).
        RejectAll = RM_AnyPart, Off = RM_AnyPart, Inactive = RM_AnyPart, Single = RM_SingleMachinePart,
        MachinePartRanges = RM_SingleMachinePart, AllMachineParts = RM_CombinedMachineParts,
        Combined = RM_CombinedMachineParts, MachinePartCombined = RM_CombinedMachineParts, Independent = RM_Sampling,
        Sampling = RM_Sampling, InspectionSampling = RM_Sampling, SamplingInspection = RM_Sampling
    }

    /// <summary>How often a forced reject repeats.</summary>
    public enum RejectFrequency
    {
        RejectOne,
        ConsecutiveParts,
        CountBetweenBadParts,
        TimeBetweenBadParts,
        EveryXPoints,
        EveryXMachineParts,
        EveryPointOnThisMachinePart
    }

    /// <summary>The reports a lane prints or exports; each has its ReportTypes flag.</summary>
    public enum ReportType
    {
        LaneSummary,
        LaneDetail,
        CorrelationReport,
        SPCReport,
        PART_SKIP
    }

    /// <summary>A set of reports (flags of ReportType).</summary>
    [Flags]
    public enum ReportTypes
    {
        LaneSummary = 0x01,
        LaneDetails = 0x02,
        Correlation = 0x04,
        SPCReport = 0x08,
        SPC = SPCReport
    }

    /// <summary>Where a report goes.</summary>
    public enum ReportOutputTypes
    {
        DefaultPrinter,
        ToPrinter = DefaultPrinter,
        TextFile,
        XMLFile,
        CommaSeparated,
        TabSeparated,
        ExcelSpreadsheet,
        RELATIONAL_DATABASE,
        // Names the callers use.
        PRINTER = DefaultPrinter, SINGLE_LINE_TEXT_FILE = TextFile, CSV_COMMA_DELIMITED = CommaSeparated,
        TSV_TAB_DELIMITED = TabSeparated, EXCEL_SINGLE_LINE = ExcelSpreadsheet
    }

    /// <summary>A set of report outputs (flags of ReportOutputTypes).</summary>
    [Flags]
    public enum ReportOutputTypesSet
    {
        None = 0,
        DefaultPrinter = 0x01,
        TextFile = 0x02,
        XMLFile = 0x04,
        CommaSeparated = 0x08,
        TabSeparated = 0x10,
        ExcelSpreadSheet = 0x20,
        Printer = DefaultPrinter,
        Text = TextFile,
        Excel = ExcelSpreadSheet,
        // SPC reports go to the printer, a text file or Excel only.
        AllowedForSPCReports = DefaultPrinter | TextFile | ExcelSpreadSheet,
        All = DefaultPrinter | TextFile | XMLFile | CommaSeparated | TabSeparated | ExcelSpreadSheet
    }

    /// <summary>The lane's servo axes.</summary>
    public enum ServoProfiles
    {
        None,
        Single_Lift_Axis,
        Lift_Axis_and_Rail_Axis,
        HighSpeedSmallParts,
        ContainerALign,
        ContainerALignABS,
        PittLamina,
        PittLaminaBack,
        Script
    }

    /// <summary>How a SIM value is processed (SIMProcessingMode wraps it).</summary>
    public enum SIMProcessingModeType
    {
        Average
    }

    /// <summary>Flags of the extended IO configuration word (ExtendedIOConfigWordHelpers).</summary>
    [Flags]
    public enum ExtendedIOConfigWordBits : ushort
    {
        None = 0
    }
}
