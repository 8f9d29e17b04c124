// Added: the SPC report's layout (FormatSPCReportXLSData for the .xlsx, FormatSPCCorrelationText for the printed
// report) and its printed pages, which CreateXLSReport, CreateSPCPrintReport and PrintReport call and no file of
// the first commit declares. They put the report's pieces, as the files beside them build them, into the format
// target: the title and the data's times, the summary table (SPCHeaderTable), its legend (SPCLegendTable) and
// the measurements' correlation tables (SPCCorrelationTable), joined under their name captions.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Enumerations;

namespace Lane_GUI
{
    public partial class Lane_GUI_Reports
    {
        private void FormatSPCReportXLSData(ReportConfiguration config, SPCReportData report, FormatTarget target)
        {
            FormatSPCReport(config, report, target, false);
            target.ApplyOutlines();
            target.AutoSize();
        }

        private void FormatSPCCorrelationText(ReportConfiguration config, SPCReportData report, FormatTarget target)
        {
            FormatSPCReport(config, report, target, true);
        }

        private void FormatSPCReport(ReportConfiguration config, SPCReportData report, FormatTarget target, bool forPrinter)
        {
            SPCReportConfiguration reportConfig = LaneConfiguration.Instance().SPCReportConfiguration;
            SPCFormatSpecs formatSpecs = new SPCFormatSpecs();
            formatSpecs.ApplyFrom(reportConfig, forPrinter);
            SPCReportDataInfo info = report.GetInfo();

            target.PutSectionTitle(config.ReportType.GetDisplayName().ToTranslatedString(Selmerix.Localization.LanguageTarget.Report), 0);
            target.BeginNameValueSection(2);
            string[] names = { "@Machine Name", "@Part Program", "@Current Time", "@Last Reset", "@Parts" };
            int captionLength = names.Max(name => name.Length);
            object[] values =
            {
                GetMachineName(),
                InspectionManager.Instance()._CurrentPartProgram == null ? "" : InspectionManager.Instance()._CurrentPartProgram._PartProgramName,
                FormatDateTime(DateTime.Now), FormatDateTime(info.TimeCleared, GetReportText("@Never")), info.TotalParts
            };
            for (int i = 0; i < names.Length; i++)
            {
                target.AppendName(GetReportText(names[i]), captionLength);
                target.AppendValue(new ValueObject(values[i]));
                target.AppendLine();
            }
            target.EndNameValueSection();
            target.PutSeparatingLine();

            // The summary table: one row a measurement the report includes; its columns go on in further blocks
            // while they do not fit.
            List<SPCMeasurement> measurements = report.MeasurementsRequested.FindAll(measurement => measurement.Inspection._IncludeInSPCReports);
            SPCHeaderTable.Settings headerSettings = new SPCHeaderTable.Settings(
                measurements.ConvertAll(measurement => measurement.GetNameHierarchy()),
                measurements.ConvertAll(measurement => report.GetOverallInfo(measurement.MeasurementID)));
            headerSettings.Language = Selmerix.Localization.LanguageTarget.Report;
            SPCHeaderTable headerTable = new SPCHeaderTable(headerSettings);
            FormatState state = new FormatState(forPrinter);
            while (headerTable.Format2(target, formatSpecs, state))
                target.PutSeparatingLine();
            target.PutSeparatingLine();
            new SPCLegendTable().Format(target, formatSpecs);

            if (reportConfig.DataColumns == 0 || measurements.Count == 0)
                return;
            // The correlation tables: the measurements' tables joined into one, under their names' captions.
            target.PutSeparatingLine();
            SPCCorrelationTable multiTable = new SPCCorrelationTable(null);
            foreach (SPCMeasurement measurement in measurements)
            {
                SPCCorrelationTable table = new SPCCorrelationTable(measurement);
                foreach (SPCDataRow row in report.GetRows())
                    if (measurement.Equals(row.Measurement))
                        table.Add(row);
                multiTable.Join(table);
            }
            multiTable.Format(target, formatSpecs, reportConfig.DataColumns, false);
        }

        /// <summary>Prints the pages of the SPC report laid out by CreateSPCPrintReport.</summary>
        private void Event_CurrentSPCReport_PrintPage(object sender, PrintPageEventArgs ev)
        {
            try
            {
                ev.HasMorePages = m_printReportState.FlowBuilder.PrintPage(ev.Graphics, m_TextFont, ev.MarginBounds);
            }
            catch (Exception ex)
            {
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                    throw;
                ev.HasMorePages = false;
            }
        }
    }
}
