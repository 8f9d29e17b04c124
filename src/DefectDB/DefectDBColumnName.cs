/*
 * Holds the column names of the defect database as string constants, so code that builds or reads
 * records can share one spelling for each column.
 */
namespace DefectDB
{
    /// <summary>
    /// Each constant's value is identical to its member name. C# inlines const strings into every
    /// assembly that uses them at compile time, so any change to a value reaches other assemblies
    /// only after they are rebuilt.
    /// </summary>
    public class DefectDBColumnName
    {
        public const string RowID = "RowID";
        public const string RecordType = "RecordType";
        public const string TimestampValue = "TimestampValue";
        public const string TimeStamp = "TimeStamp";
        public const string InspectionID = "InspectionID";
        /// <summary>
        /// Several columns come in ID and Name pairs, such as InspectionNameID with InspectionName,
        /// PartProgramNameID with PartProgramName, and SensorNameID with SensorName.
        /// </summary>
        public const string InspectionNameID = "InspectionNameID";
        public const string InspectionName = "InspectionName";
        public const string PartProgramID = "PartProgramID";
        public const string PartProgramNameID = "PartProgramNameID";
        public const string PartProgramName = "PartProgramName";
        public const string SensorID = "SensorID";
        public const string SensorNameID = "SensorNameID";
        public const string SensorName = "SensorName";
        public const string MPCount = "MPCount";
        public const string MachinePart1 = "MachinePart1";
        public const string MachinePart2 = "MachinePart2";
        public const string MachinePart3 = "MachinePart3";
        public const string MachinePart4 = "MachinePart4";
        public const string TotalParts = "TotalParts";
        public const string InspectionTypeID = "InspectionTypeID";
        public const string InspectionTypeName = "InspectionTypeName";
        public const string IndicatorValue = "IndicatorValue";
        public const string SensorDataFilePos = "SensorDataFilePos";
    }
}
