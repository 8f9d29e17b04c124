/*
 * Translates between two report enumerations and filters report types by their attributes:
 * ReportType holds single values, while ReportTypes is combined bitwise. ListProperReports walks
 * every ReportType and keeps those that IsProperReport accepts. ToList expands a combined
 * ReportTypes value into its ReportType entries. GetShortName gives a localized label for each
 * single value.
 */
using System;
using System.Collections.Generic;
using Selmerix.Localization;
using Misc.Enumerations;
using Misc.Intellispec;
using Misc.Exceptions;

namespace LaneConfigurationLib
{
    public static class ReportTypesHelper
    {
        /// <summary>
        /// Doesn't include report types that are not implemented in this version or are disabled via the environment.
        /// </summary>
        public static List<ReportType> ListProperReports()
        {
            var files = new List<ReportType>();
            foreach (ReportType rt in Enum.GetValues(typeof(ReportType)))
                if (IsProperReport(rt))
                    files.Add(rt);
            return files;
        }
        public static bool IsProperReport(ReportType type)
        {
            var ret = true;
            
            // A type without this attribute counts as implemented. The two checks run
            // independently, and failing either one makes the result false.
            var niu = type.EnumGetItemAttribute<NotImplementedUntilVersion>();
            if (niu != null && 
                SeriesVersion.Version < niu.Version)
                ret = false;      //Version is not implemented until a later release.

            var ev = type.EnumGetItemAttribute<EnabledViaEnvironmentAttribute>();
            if (ev != null && !ev.Enabled)
                ret = false;      //Disabled via the environment.

            return ret;
        }
        /// <summary>
        /// Throws IllegalDefaultCase unless type is exactly one of the four single values, so a
        /// combination of flags is rejected.
        /// </summary>
        public static bool IsProperReport(ReportTypes type)
        {
            return IsProperReport(ConvertReportType(type));
        }
        
        public static ReportTypes ConvertReportType(ReportType type)
        {
            switch (type)
            {
                case ReportType.LaneDetail: return ReportTypes.LaneDetails;
                case ReportType.LaneSummary: return ReportTypes.LaneSummary;
                case ReportType.CorrelationReport: return ReportTypes.Correlation;
                case ReportType.SPCReport: return ReportTypes.SPCReport;
                default: throw new IllegalDefaultCase(type);
            }
        }
        /// <summary>
        /// Unlike the throwing overload below, this returns null for any unmatched input, such as
        /// zero or combined flags.
        /// </summary>
        public static ReportType? ConvertReportType_(ReportTypes type)
        {
            switch (type)
            {
                case ReportTypes.LaneDetails: return ReportType.LaneDetail;
                case ReportTypes.LaneSummary: return ReportType.LaneSummary;
                case ReportTypes.Correlation: return ReportType.CorrelationReport;
                case ReportTypes.SPCReport: return ReportType.SPCReport;
                default: return null;
            }
        }
        public static ReportType ConvertReportType(ReportTypes type)
        {
            switch (type)
            {
                case ReportTypes.LaneDetails: return ReportType.LaneDetail;
                case ReportTypes.LaneSummary: return ReportType.LaneSummary;
                case ReportTypes.Correlation: return ReportType.CorrelationReport;
                case ReportTypes.SPCReport: return ReportType.SPCReport;
                default: throw new IllegalDefaultCase(type);
            }
        }
        public static List<ReportType> ToList(ReportTypes types)
        {
            var reportTypes = new List<ReportType>();
            // Zero selects nothing, so the result is an empty list.
            if (types == 0)
                return reportTypes;
            foreach (ReportType type in Enum.GetValues(typeof(ReportType)))
            {
                // Each ReportType must have a mapping here, or the conversion throws partway
                // through the loop.
                var typeT = ConvertReportType(type);
                // For example, types = LaneSummary | Correlation keeps LaneSummary and
                // CorrelationReport, in the enum's declaration order.
                if ((types & typeT) == typeT)
                    reportTypes.Add(type);
            }
            return reportTypes;
        }
        public static MsgF GetShortName(ReportTypes type)
        {
            // Only single values match, so a combined value reaches the default case and throws.
            switch (type)
            {
                case ReportTypes.LaneSummary: return Msg.F(Str.Summary.LaneReport);
                case ReportTypes.LaneDetails: return Msg.F(Str.Details.Dflt);
                case ReportTypes.Correlation: return Msg.F(Str.Correlation.MachinePart);
                case ReportTypes.SPCReport: return Msg.F("`SPC Report");
                default: throw new IllegalDefaultCase(type);
            }
        }
    }
}
