// Added: the lane reports' text, XML and delimited outputs and the correlation report's data, label and printed
// page, which CreateReport, CreateXLSReport and PrintReport call and no file of the first commit declares. The
// outputs hold the rows the .xlsx report writes (CreateXLSReport), through the helpers beside them (WriteText,
// NameToXML, NameToDelimited, FormatNumber, FormatDateTime).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Intellispec;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class Lane_GUI_Reports
    {
        private unsafe void GetCorrelationData(ReportConfiguration config, ReportState state, out StatisticsCommands.MultiSeriesParetoData seriesData)
        {
            StatisticsCommands.Instance().GetLaneCorrelationData((int)state.MachinePart, StatisticsCommands.CorrelationSortMethod.ByCorrelationIndex, out seriesData);
        }

        private static string GetCorrelationLabel(MPJoseIndex machinePart, int correlationValue)
        {
            return CorrelationLabels.Instance().GetLabelForCorrelationIndex(machinePart, correlationValue);
        }

        /// <summary>
        /// The report's rows as the .xlsx report has them: the lane's totals, then each sensor's (and in a detail
        /// report each enabled inspection's), or each machine part's correlation values; then the statistics
        /// start, the time, the machine and the part program.
        /// </summary>
        private unsafe List<string[]> GetReportRows(ReportConfiguration config)
        {
            List<string[]> rows = new List<string[]>();
            LaneConfiguration laneConfig = LaneConfiguration.Instance();
            string overall = config.IsDetailReport ? GetReportText("@Overall") : null;
            StatisticsCommands.RejectData rejectData;
            StatisticsCommands.Instance().GetLaneRejectRate(out rejectData);
            rows.Add(RejectRow(laneConfig.Name, overall, rejectData, laneConfig.LastN));
            if (config.ReportType == ReportType.CorrelationReport)
            {
                ReportState state = new ReportState();
                for (MPJoseIndex ndx = MPJoseIndex.FirstIndex; ndx < MPJoseIndex.EndIndex; ++ndx)
                {
                    state.MachinePart = ndx;
                    StatisticsCommands.MultiSeriesParetoData seriesData;
                    GetCorrelationData(config, state, out seriesData);
                    int dataCount = Math.Max(0, Math.Min(seriesData.Series1Data.DataSize, UnsafeHelper.ONE_K - 1));
                    List<string> row = new List<string> { laneConfig.GetMachinePartName(ndx) };
                    for (int i = 0; i < dataCount; ++i)
                    {
                        row.Add(GetCorrelationLabel(ndx, seriesData.Series1Data.CorrelationValue[i]));
                        row.Add(FormatNumber(seriesData.Series1Data.DataValue[i], "F3"));
                    }
                    rows.Add(row.ToArray());
                }
            }
            else
            {
                for (int i = 0; i < laneConfig.NumberOfSensors; ++i)
                {
                    string text = laneConfig.SensorConfiguration[i].Name + DisabledMsg(i);
                    StatisticsCommands.Instance().GetSensorRejectRate(i, -1, out rejectData);
                    rows.Add(SensorIsEnabled(i) ? RejectRow(text, overall, rejectData, laneConfig.LastN) : new[] { text });
                    if (!config.IsDetailReport || !SensorIsEnabled(i))
                        continue;
                    int cursor = -1;
                    InspectionBase inspection;
                    while (InspectionManager.Instance().GetNextInspectionName(i, ref cursor, out inspection))
                    {
                        if (inspection._InspectionDisabled || inspection._InspectionImpliedDisabled)
                            continue;
                        StatisticsCommands.Instance().GetSensorRejectRate(i, inspection._UniqueID.ID, out rejectData);
                        rows.Add(new[] { text }.Concat(RejectRow(inspection._InspectionName, null, rejectData, laneConfig.LastN)).ToArray());
                    }
                }
            }
            List<string> footer = new List<string> { FormatDateTime(Program.FormLane.GetStatisticsLastReset(), GetReportText("@Never")), FormatDateTime(DateTime.Now), GetMachineName() };
            if (InspectionManager.Instance()._CurrentPartProgram != null)
                footer.Add(InspectionManager.Instance()._CurrentPartProgram._PartProgramName);
            rows.Add(footer.ToArray());
            return rows;
        }

        /// <summary>A name (and label), the parts, the rejects and their percentage, the last N's rejects and theirs.</summary>
        private static string[] RejectRow(string name, string label, StatisticsCommands.RejectData rejectData, int configuredLastN)
        {
            int lastN = Math.Min(rejectData.Total, configuredLastN);
            List<string> row = new List<string> { name };
            if (label != null) row.Add(label);
            row.Add(FormatNumber(rejectData.Total));
            row.Add(FormatNumber(rejectData.Rejected));
            row.Add(FormatNumber(rejectData.Total > 0 ? 100.0f * rejectData.Rejected / rejectData.Total : 0f, "F3"));
            row.Add(FormatNumber(rejectData.LastNRejected));
            row.Add(FormatNumber(lastN > 0 ? 100.0f * rejectData.LastNRejected / lastN : 0f, "F3"));
            return row.ToArray();
        }

        /// <summary>The rows in columns as wide as their widest cell.</summary>
        private void CreateTextReport(ReportConfiguration config)
        {
            List<string[]> rows = GetReportRows(config);
            int columns = rows.Max(r => r.Length);
            int[] widths = Enumerable.Range(0, columns).Select(c => rows.Max(r => c < r.Length ? r[c].Length : 0)).ToArray();
            StringBuilder sb = new StringBuilder();
            foreach (string[] row in rows)
                sb.AppendLine(string.Join("  ", row.Select((cell, c) => cell.PadRight(widths[c]))).TrimEnd());
            WriteText(config, sb.ToString());
        }

        /// <summary>One line a row, its cells apart by a comma or a tab (the cells' own delimiters replaced).</summary>
        private void CreateDelimitedReport(ReportConfiguration config)
        {
            char delimiter = config.OutputType == ReportOutputTypes.TabSeparated ? '\t' : ',';
            StringBuilder sb = new StringBuilder();
            foreach (string[] row in GetReportRows(config))
                sb.AppendLine(string.Join(delimiter.ToString(), row.Select(cell => NameToDelimited(cell, delimiter))));
            WriteText(config, sb.ToString());
        }

        /// <summary>A Report element of the report's type holding a Row element a row and a Cell element a cell.</summary>
        private void CreateXMLReport(ReportConfiguration config)
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + System.Environment.NewLine);
            sb.AppendLine("<Report Type=\"" + config.ReportType + "\">");
            foreach (string[] row in GetReportRows(config))
                sb.AppendLine("  <Row>" + string.Concat(row.Select(cell => "<Cell>" + NameToXML(cell) + "</Cell>")) + "</Row>");
            sb.AppendLine("</Report>");
            WriteText(config, sb.ToString());
        }

        /// <summary>Prints the correlation report: its title, then each machine part's correlation values and their defect percentages.</summary>
        private void Event_CurrentCorrelation_PrintPage(object sender, PrintPageEventArgs ev)
        {
            try
            {
                float posY = ev.MarginBounds.Top;
                float posRight = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left) / 2f;
                ev.Graphics.DrawString(GetReportText_AppendColon("@Correlation"), m_HeaderFont, Brushes.Black, ev.MarginBounds.Left, posY);
                posY += 2 * m_HeaderFont.GetHeight(ev.Graphics);
                List<string[]> rows = GetReportRows(m_printConfig);
                foreach (string[] row in rows.Skip(1).Take(rows.Count - 2))
                {
                    ev.Graphics.DrawString(row[0], m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
                    posY += m_BoldFont.GetHeight(ev.Graphics);
                    for (int c = 1; c + 1 < row.Length; c += 2)
                    {
                        ev.Graphics.DrawString(row[c], m_TextFont, Brushes.Black, ev.MarginBounds.Left, posY);
                        ev.Graphics.DrawString(row[c + 1], m_TextFont, Brushes.Black, posRight, posY);
                        posY += m_TextFont.GetHeight(ev.Graphics);
                    }
                }
                ev.HasMorePages = false;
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
