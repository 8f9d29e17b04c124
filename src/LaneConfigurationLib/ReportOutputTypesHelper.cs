/*
 * Converts between single ReportOutputTypes values and ReportOutputTypesSet flag values, lists the
 * displayable output types that a set contains or a report type allows, and maps an output type to
 * a file extension. Contains turns the single value into its flag with Convert and tests it with a
 * bitwise AND. ToList runs every enum value through Contains and the displayability check. For the
 * default printer, an extension is returned only when its printer settings print to a file.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Misc;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.Printing;

#endregion

namespace LaneConfigurationLib
{
    public static class ReportOutputTypesHelper
    {
        public static ReportOutputTypesSet Convert(ReportOutputTypes from)
        {
            switch (from)
            {
                case ReportOutputTypes.DefaultPrinter:
                    return ReportOutputTypesSet.DefaultPrinter;

                case ReportOutputTypes.TextFile:
                    return ReportOutputTypesSet.TextFile;

                case ReportOutputTypes.XMLFile:
                    return ReportOutputTypesSet.XMLFile;

                case ReportOutputTypes.CommaSeparated:
                    return ReportOutputTypesSet.CommaSeparated;

                case ReportOutputTypes.TabSeparated:
                    return ReportOutputTypesSet.TabSeparated;

                case ReportOutputTypes.ExcelSpreadsheet:
                    return ReportOutputTypesSet.ExcelSpreadSheet;

                // Any value outside the six mapped cases becomes None, so Contains reports it as
                // absent from every set.
                default:
                    return ReportOutputTypesSet.None;
            }
        }

        /// <summary>
        /// Accepts only a single flag. None, or a combination such as All, reaches the default case
        /// and throws IllegalDefaultCase.
        /// </summary>
        public static ReportOutputTypes Convert(ReportOutputTypesSet singleType)
        {
            switch (singleType)
            {
                case ReportOutputTypesSet.DefaultPrinter:
                    return ReportOutputTypes.DefaultPrinter;

                case ReportOutputTypesSet.TextFile:
                    return ReportOutputTypes.TextFile;

                case ReportOutputTypesSet.XMLFile:
                    return ReportOutputTypes.XMLFile;

                case ReportOutputTypesSet.CommaSeparated:
                    return ReportOutputTypes.CommaSeparated;

                case ReportOutputTypesSet.TabSeparated:
                    return ReportOutputTypes.TabSeparated;

                case ReportOutputTypesSet.ExcelSpreadSheet:
                    return ReportOutputTypes.ExcelSpreadsheet;

                default:
                    throw new IllegalDefaultCase(singleType);
            }
        }

        public static List<ReportOutputTypes> ListProperTypes()
        {
            return EnumGUITools.ListDisplayableItems<ReportOutputTypes>();
        }

        public static List<ReportOutputTypes> ToList(ReportOutputTypesSet types)
        {
            var toReturn = new List<ReportOutputTypes>(6);
            // The Contains check on toReturn keeps each value from being added more than once,
            // even if Enum.GetValues yields a value twice.
            foreach (ReportOutputTypes set in Enum.GetValues(typeof (ReportOutputTypes)))
            {
                // Types hidden from the GUI are dropped even when the set includes their flag.
                if (Contains(types, set) && EnumGUITools.IsDisplayable(set) && !toReturn.Contains(set))
                {
                    toReturn.Add(set);
                }
            }
            return toReturn;
        }

        public static bool Contains(ReportOutputTypesSet setContaining, ReportOutputTypes itemContained)
        {
            // An unmapped value converts to None, and None AND any set is 0, so the result is
            // false. A mapped value is true only if its flag bit is set in setContaining.
            return 0 != (Convert(itemContained) & setContaining);
        }

        public static ReportOutputTypesSet GetAllowedSet(ReportType type)
        {
            // SPC reports are limited to their own allowed set. Every other report type may use
            // All.
            if (type == ReportType.SPCReport)
            {
                return ReportOutputTypesSet.AllowedForSPCReports;
            }
            return ReportOutputTypesSet.All;
        }

        public static List<ReportOutputTypes> ListAllowedSet(ReportType type)
        {
            return ToList(GetAllowedSet(type));
        }

        public static string GetFileExtension(ReportOutputTypes OutputType)
        {
            switch (OutputType)
            {
                case ReportOutputTypes.TextFile:
                    return ".txt";
                case ReportOutputTypes.XMLFile:
                    return ".xml";
                case ReportOutputTypes.ExcelSpreadsheet:
                    return ".xlsx";
                case ReportOutputTypes.CommaSeparated:
                    return ".csv";
                case ReportOutputTypes.TabSeparated:
                    return ".tsv";
                case ReportOutputTypes.DefaultPrinter:
                    // The document is only used to read the current default printer's settings,
                    // and the using block disposes of it.
                    using (PrintDocument myDocument = new PrintDocument())
                    {
                        string extension;
                        if (
                            PrintingHelpers.PrintsToFile(myDocument.PrinterSettings, out extension))
                        {
                            // A leading dot is added when missing, so this case returns the same
                            // form as the fixed extensions above.
                            if (!extension.StartsWith("."))
                            {
                                extension = "." + extension;
                            }
                            return extension;
                        }
                    }
                    // Null means the default printer does not print to a file, so there is no file
                    // extension.
                    return null;
            }
            // Reached by any value that has no case above, such as a combined or unknown value.
            return null;
        }
    }
}
