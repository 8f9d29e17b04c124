/*
 * Prints lane inspection reports through a System.Drawing.Printing PrintDocument. PrintReport
 * checks the printer, copies the configuration, optionally sends output to a file, attaches one
 * PrintPage handler chosen by report type and prints; the EndPrint handler detaches the handlers
 * and records any output file name. The summary handler draws the whole lane table on one page,
 * while the detail handler prints the lane summary first and then one or more pages per sensor,
 * keeping its place in m_printReportState between PrintPage calls. SPC reports are formatted
 * before printing into a FlowBuilder stored in that same state. Errors go to
 * DefaultExceptionHandler, and unless it asks for a rethrow the page or job ends quietly.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Printing;

using Selmerix.Localization;

using Misc;
using Misc.Text;
using Misc.Exceptions;

using OverviewControlsLib;
using LaneConfigurationLib;
using PopupDialogLib;
using RemoteClassLib;
using InspectionManagerLib;
using System.Drawing.Drawing2D;

namespace Lane_GUI {
	public partial class Lane_GUI_Reports  {

		/// <summary>
		/// Runs a whole print job for one report configuration through pdoc.Print(); the
		/// PrintDocument is disposed when the using block ends. Interactive runs show message boxes
		/// on failure, while scheduled runs only log.
		/// </summary>
		private void PrintReport(ReportConfiguration config) {

			LaneConfiguration laneConfiguration = LaneConfiguration.Instance();

			using (PrintDocument pdoc = new PrintDocument()) {

				// Scheduled reports use StandardPrintController so no print progress dialog
				// appears; interactive runs keep the document's default controller.
				if (config.ScheduleType != ReportScheduleType.Interactive) {
					pdoc.PrintController = new StandardPrintController();
				}

				// An invalid printer stops the job before any print state is touched; the error is
				// logged for every schedule type and is also shown to the user for interactive
				// runs.
				if (!pdoc.PrinterSettings.IsValid) {
					if (config.ScheduleType == ReportScheduleType.Interactive) {
						PopupDialogLib.PMessageBox.Show(Msg.F(Str.Invalid_Printer_R0_.Dflt, (Name)pdoc.PrinterSettings.PrinterName),
							Msg.F_Caps( Str.Error.Dflt), System.Windows.Forms.MessageBoxIcon.Error);
					}

					Logging.Log.writeError(Msg.F(Str.Invalid_Printer_R0_.Dflt, (Name)pdoc.PrinterSettings.PrinterName));
					return;
				}

				try {
					// The page handlers work from this copy rather than the caller's config, so
					// the FileName set below and the names recorded in EndPrint land on
					// m_printConfig only.
					this.m_printConfig = config.Copy();
					// Reset must run before the SPC setup below, because CreateSPCPrintReport
					// stores its FlowBuilder in this same state object.
					this.m_printReportState.Reset();

					ScheduleSettings scheduleSettings = laneConfiguration.ScheduleConfiguration.GetReport(config.ReportType);
					string filename = scheduleSettings.Filename;
					// A configured file name sends the output to a file instead of paper; the name
					// is built from the schedule settings, the current time and the schedule type,
					// and is stored on both the copied config and the printer settings.
					if (filename != null) {
						pdoc.PrinterSettings.PrintToFile = true;

						DateTime creationTime = DateTime.Now;
						string outputName = GetReportFileName(scheduleSettings, creationTime, config.ScheduleType);

						this.m_printConfig.FileName = outputName;
						pdoc.PrinterSettings.PrintFileName = outputName;
					}

					// Exactly one PrintPage handler is attached per job; correlation and SPC
					// reports also start printState at header, while summary and detail reports
					// rely on m_printReportState instead.
					if(config.ReportType == ReportType.CorrelationReport) {
						this.printState = PrintState.header;   // We will print the header first
						pdoc.PrintPage += new PrintPageEventHandler( Event_CurrentCorrelation_PrintPage);
					}
					else if (config.ReportType == ReportType.SPCReport) {

						this.printState = PrintState.header;   // We will print the header first
						pdoc.PrintPage += new PrintPageEventHandler(Event_CurrentSPCReport_PrintPage);

						// The SPC text is formatted completely before Print is called, and
						// BeginPrint then prepares the flow builder that the SPC page handler
						// reads page by page.
						CreateSPCPrintReport(config, pdoc);
						this.m_printReportState.FlowBuilder.BeginPrint();
					}
					else {
						if (config.IsDetailReport) {
							pdoc.PrintPage += new PrintPageEventHandler( Event_CurrentLaneDetail_PrintPage);
						}
						else {
							pdoc.PrintPage += new PrintPageEventHandler( Event_CurrentLaneSummary_PrintPage);
						}
					}
				
					pdoc.EndPrint += new PrintEventHandler( Event_PrintDocument_EndPrint);

					// Printer settings are adjusted last, after any print-to-file values have been
					// set.
					PreprocessPrinterSettings(pdoc.PrinterSettings);

					pdoc.Print();
				}
				catch (Exception ex) {

					// When the default handler returns true the exception is rethrown to the
					// caller; otherwise the failure is logged and, for interactive runs, shown
					// with the same invalid-printer message used above.
					if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
						throw;
					}

					Logging.Log.writeError(Msg.S(Str.Printing_failed_for_printer_R0_.Dflt, (Name)pdoc.PrinterSettings.PrinterName));

					if (config.ScheduleType == ReportScheduleType.Interactive) {
						PopupDialogLib.PMessageBox.Show(Msg.F(Str.Invalid_Printer_R0_.Dflt, (Name)pdoc.PrinterSettings.PrinterName),
							Msg.F_Caps( Str.Error.Dflt), System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Event: Event_PrintDocument_EndPrint
		/// </summary>
		private void Event_PrintDocument_EndPrint(object sender, PrintEventArgs e) {

			// Removing handlers through new delegates works because delegate removal matches on
			// target and method, so all four page handlers can be detached even though only one
			// was attached; removing one that was never added does nothing.
			try {
				PrintDocument pdoc = (PrintDocument)sender;

				pdoc.PrintPage -= new PrintPageEventHandler(Event_CurrentLaneSummary_PrintPage);
				pdoc.PrintPage -= new PrintPageEventHandler( Event_CurrentLaneDetail_PrintPage);
				pdoc.PrintPage -= new PrintPageEventHandler( Event_CurrentCorrelation_PrintPage);
				pdoc.PrintPage -= new PrintPageEventHandler(Event_CurrentSPCReport_PrintPage);
				pdoc.EndPrint -= new PrintEventHandler(Event_PrintDocument_EndPrint);

				// A print file name is recorded only when one is set, so FileNamesSaved on the
				// copied configuration collects the files this job wrote.
				if (pdoc.PrinterSettings.PrintFileName != null) {
					m_printConfig.FileNamesSaved.Add(pdoc.PrinterSettings.PrintFileName);
				}
			}
			catch (Exception ex) {
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
					throw;
				}
			}
		}

		/// <summary>
		/// Returns the bracketed disabled marker to append after a sensor name, or an empty string
		/// when the sensor is enabled.
		/// </summary>
		private string DisabledMsg(int SensorIndex) {
			string disabledMsg = "";

			if (this.SensorIsEnabled(SensorIndex)) {
				disabledMsg = "";
			}
			else {
				disabledMsg = DisabledString();
			}
			return disabledMsg;
		}

		/// <summary>
		/// Event: Event_CurrentLaneSummary_PrintPage
		/// </summary>
		private void Event_CurrentLaneSummary_PrintPage(object sender, PrintPageEventArgs ev) {
			// The summary is drawn in a single PrintPage call and always ends with HasMorePages
			// false; no row is checked against the bottom margin.
			try {
				string neverText = GetReportText("@Never");
				float posLeft = ev.MarginBounds.Left;
				// Columns sit at 0, 1/2, 4/6 and 5/6 of the printable width; with MarginBounds
				// Left 100 and Right 700 (width 600) they fall at 100, 400, 500 and 600.
				float posMiddle = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left)/2f;
				float posRight1 = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left)*4f/6f;
				float posRight2 = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left) * 5f / 6f;

				StatisticsCommands.RejectData rejectData = new StatisticsCommands.RejectData();
				float percentF = 0;

				float posY = ev.MarginBounds.Top;

				// Lane totals are read once and reused for each sensor's Parts column and for the
				// Overall row.
				StatisticsCommands.Instance().GetLaneRejectRate( out rejectData);
				int totalParts = rejectData.Total;
				int totalRejects = rejectData.Rejected;

				string spaces1 = TextHelper.Spaces(1, Msg.Mode.internationalized);

				ev.Graphics.DrawString(GetReportText_AppendColon("@Lane Summary") + spaces1, m_HeaderFont, Brushes.Black, ev.MarginBounds.Left, posY);
				posY = posY + m_HeaderFont.GetHeight(ev.Graphics);
				posY = posY + m_TextFont.GetHeight(ev.Graphics);

				ev.Graphics.DrawString(GetReportText_AppendColon("@Machine Name") + spaces1 + GetMachineName(), m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
				posY = posY + m_BoldFont.GetHeight(ev.Graphics);

				// Add part program information if available
				if (InspectionManager.Instance()._CurrentPartProgram != null) {
					ev.Graphics.DrawString(GetReportText_AppendColon("@Part Program") + spaces1 + InspectionManager.Instance()._CurrentPartProgram._PartProgramName, m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
					posY = posY + m_BoldFont.GetHeight(ev.Graphics);
				}

				ev.Graphics.DrawString(GetReportText_AppendColon("@Current Time") + spaces1 + FormatDateTime(DateTime.Now), m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
				posY = posY + m_BoldFont.GetHeight(ev.Graphics);

                ev.Graphics.DrawString(GetReportText_AppendColon("@Last Reset") + spaces1 + FormatDateTime( Program.FormLane.GetStatisticsLastReset(), neverText), m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
				posY = posY + m_BoldFont.GetHeight(ev.Graphics);

				// Two blank lines, sized by the header and text fonts, separate the information
				// block from the sensor table.
				posY = posY + m_HeaderFont.GetHeight(ev.Graphics);
				posY = posY + m_TextFont.GetHeight(ev.Graphics);

				ev.Graphics.DrawString(GetReportText("@Sensor"), m_BoldFont, Brushes.Black, posLeft, posY);
				ev.Graphics.DrawString(GetReportText("@Parts"), m_BoldFont, Brushes.Black, posMiddle, posY);
				ev.Graphics.DrawString(GetReportText("@Defects"), m_BoldFont, Brushes.Black, posRight1, posY);
				ev.Graphics.DrawString(GetReportText("@Defect %"), m_BoldFont, Brushes.Black, posRight2, posY);
				posY = posY + 2f*m_BoldFont.GetHeight(ev.Graphics);

				for (int i=0; i< LaneConfiguration.Instance().NumberOfSensors; i++) {
					StatisticsCommands.Instance().GetSensorRejectRate( i, -1, out rejectData);
					percentF = 0f;
					// The percentage is computed only when the sensor has parts and otherwise
					// stays 0; for example, 25 rejects against totalParts 1000 gives 2.5, printed
					// as 2.500 with F3.
					if (rejectData.Total > 0) {
						percentF = 100f*rejectData.Rejected/totalParts;
					}
					// Names longer than NameWidth are cut to NameWidth characters before the
					// disabled marker is appended, so the marker itself is never cut off.
					if (LaneConfiguration.Instance().SensorConfiguration[i].Name.Length > NameWidth) {
						ev.Graphics.DrawString(LaneConfiguration.Instance().SensorConfiguration[i].Name.Substring(0, NameWidth) + this.DisabledMsg(i), m_TextFont, Brushes.Black, posLeft, posY);
					}
					else {
						ev.Graphics.DrawString(LaneConfiguration.Instance().SensorConfiguration[i].Name + this.DisabledMsg(i), m_TextFont, Brushes.Black, posLeft, posY);
					}
					// Disabled sensors show only their name and marker; their numeric columns stay
					// blank.
					if (LaneConfiguration.Instance().SensorConfiguration[i].Enabled) {
						ev.Graphics.DrawString(FormatNumber(totalParts), m_TextFont, Brushes.Black, posMiddle, posY);

						ev.Graphics.DrawString(FormatNumber(rejectData.Rejected), m_TextFont, Brushes.Black, posRight1, posY);
						ev.Graphics.DrawString(FormatNumber(percentF, "F3"), m_TextFont, Brushes.Black, posRight2, posY);
					}

					posY = posY + m_TextFont.GetHeight(ev.Graphics);
				}

				posY = posY + m_TextFont.GetHeight(ev.Graphics);

				percentF = 0f;
				// With no parts the overall percentage stays 0 and prints as 0.000, avoiding a
				// division by zero.
				if (totalParts > 0) {
					percentF = 100f*totalRejects/totalParts;
				}

				// The Overall label is shifted 100 units right of the left column, and the Parts
				// column is left empty on this row.
				ev.Graphics.DrawString(GetReportText("@Overall"), m_TextFont, Brushes.Black, posLeft + 100, posY); 
				ev.Graphics.DrawString(FormatNumber(totalRejects), m_TextFont, Brushes.Black, posRight1, posY);
				ev.Graphics.DrawString(FormatNumber(percentF, "F3"), m_TextFont, Brushes.Black, posRight2, posY);

				ev.HasMorePages = false;
			}
			catch (Exception ex) {

				// On a handled exception the page stops and the job ends without further pages.
				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
					throw;
				}

				ev.HasMorePages = false;
			}
		}

		/// <summary>
		/// Event_CurrentLaneDetail_PrintPage
		/// </summary>
		private void Event_CurrentLaneDetail_PrintPage(object sender, PrintPageEventArgs ev) {

			// The detail report spans several PrintPage calls, with SensorIndex and Inspection in
			// m_printReportState marking where the next page continues. While SensorIndex is -1
			// the page prints the lane summary; after that each page prints one sensor, and a
			// sensor with many inspections can run over several pages.
			try {
				// Header
				float posLeft = ev.MarginBounds.Left;
				float posMiddle = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left)/2f;
				float posRight1 = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left)*4f/6f;
				float posRight2 = ev.MarginBounds.Left + (ev.MarginBounds.Right - ev.MarginBounds.Left)*5f/6f;

				string neverText = GetReportText("@Never");

				if (this.m_printReportState.SensorIndex == -1) {
					StatisticsCommands.RejectData rejectData = new StatisticsCommands.RejectData();
					float percentF = 0;
					float posY = ev.MarginBounds.Top;

					StatisticsCommands.Instance().GetLaneRejectRate( out rejectData);
					int totalParts = rejectData.Total;
					int totalRejects = rejectData.Rejected;

					string spaces1 = TextHelper.Spaces(1, Msg.Mode.internationalized);

					ev.Graphics.DrawString(GetReportText_AppendColon("@Lane Summary") + spaces1, m_HeaderFont, Brushes.Black, ev.MarginBounds.Left, posY);
					posY = posY + m_HeaderFont.GetHeight(ev.Graphics);
					posY = posY + m_TextFont.GetHeight(ev.Graphics);

					ev.Graphics.DrawString(GetReportText_AppendColon("@Machine Name") + spaces1 + GetMachineName(), m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
					posY = posY + m_BoldFont.GetHeight(ev.Graphics);

					// Add part program information if available
					if (InspectionManager.Instance()._CurrentPartProgram != null) {
						ev.Graphics.DrawString(GetReportText_AppendColon("@Part Program") + spaces1 + InspectionManager.Instance()._CurrentPartProgram._PartProgramName, m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
						posY = posY + m_BoldFont.GetHeight(ev.Graphics);
					}

					ev.Graphics.DrawString(GetReportText_AppendColon("@Current Time") + spaces1 + FormatDateTime(DateTime.Now), m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
					posY = posY + m_BoldFont.GetHeight(ev.Graphics);

					ev.Graphics.DrawString(GetReportText_AppendColon("@Last Reset") + spaces1 + FormatDateTime( Program.FormLane.GetStatisticsLastReset(), neverText), m_BoldFont, Brushes.Black, ev.MarginBounds.Left, posY);
					posY = posY + m_BoldFont.GetHeight(ev.Graphics);

					ev.Graphics.DrawString(GetReportText("@Sensor"), m_BoldFont, Brushes.Black, posLeft, posY);
					ev.Graphics.DrawString(GetReportText("@Parts"), m_BoldFont, Brushes.Black, posMiddle, posY);
					ev.Graphics.DrawString(GetReportText("@Defects"), m_BoldFont, Brushes.Black, posRight1, posY);
					ev.Graphics.DrawString(GetReportText("@Defect %"), m_BoldFont, Brushes.Black, posRight2, posY);
					posY = posY + 2f*m_BoldFont.GetHeight(ev.Graphics);

					for (int i = 0; i < LaneConfiguration.Instance().NumberOfSensors; i++) {
						StatisticsCommands.Instance().GetSensorRejectRate( i, -1, out rejectData);
						percentF = 0f;
						if (rejectData.Total > 0) {
							percentF = 100f*rejectData.Rejected/totalParts;
						}

						if (LaneConfiguration.Instance().SensorConfiguration[i].Name.Length > NameWidth) {
							ev.Graphics.DrawString(LaneConfiguration.Instance().SensorConfiguration[i].Name.Substring(0, NameWidth) + this.DisabledMsg(i), m_TextFont, Brushes.Black, posLeft, posY);
						}
						else {
							ev.Graphics.DrawString(LaneConfiguration.Instance().SensorConfiguration[i].Name + this.DisabledMsg(i), m_TextFont, Brushes.Black, posLeft, posY);
						}
						if (LaneConfiguration.Instance().SensorConfiguration[i].Enabled) {
							ev.Graphics.DrawString(FormatNumber(totalParts), m_TextFont, Brushes.Black, posMiddle, posY);

							ev.Graphics.DrawString(FormatNumber(rejectData.Rejected), m_TextFont, Brushes.Black, posRight1, posY);
							ev.Graphics.DrawString(FormatNumber(percentF, "F3"), m_TextFont, Brushes.Black, posRight2, posY);
						}

						posY = posY + m_TextFont.GetHeight(ev.Graphics);
					}

					posY = posY + m_TextFont.GetHeight(ev.Graphics);

					percentF = 0f;
					if (totalParts > 0) {
						percentF = 100f*totalRejects/totalParts;
					}

					ev.Graphics.DrawString(GetReportText("@Overall"), m_TextFont, Brushes.Black, posLeft + 100, posY); 
					ev.Graphics.DrawString(FormatNumber(totalRejects), m_TextFont, Brushes.Black, posRight1, posY);
					ev.Graphics.DrawString(FormatNumber(percentF, "F3"), m_TextFont, Brushes.Black, posRight2, posY);

					// Index 0 makes the next page start with the first sensor; HasMorePages below
					// then decides whether any sensors exist to print.
					this.m_printReportState.SensorIndex = 0;
				}
				else {
					StatisticsCommands.RejectData rejectDataSensor = new StatisticsCommands.RejectData();
					StatisticsCommands.RejectData rejectData = new StatisticsCommands.RejectData();
					float percentF = 0f;
					float posY = ev.MarginBounds.Top;

					// Print the sensor name
					ev.Graphics.DrawString(LaneConfiguration.Instance().SensorConfiguration[this.m_printReportState.SensorIndex].Name, m_HeaderFont, Brushes.Black, posLeft, posY);
					posY = posY + 2f*m_HeaderFont.GetHeight(ev.Graphics);

					StatisticsCommands.Instance().GetSensorRejectRate( this.m_printReportState.SensorIndex, -1, out rejectDataSensor);
					int totalParts = rejectDataSensor.Total;
					int totalRejects = rejectDataSensor.Rejected;

					// A disabled sensor gets a page holding only its name and the disabled marker;
					// the index moves on and the inspection cursor is cleared for the next sensor.
					if (!LaneConfiguration.Instance().SensorConfiguration[this.m_printReportState.SensorIndex].Enabled) {
						ev.Graphics.DrawString(this.DisabledString(), m_BoldFont, Brushes.Black, posLeft, posY);
						this.m_printReportState.SensorIndex++;
						this.m_printReportState.Inspection = InspectionID.Undefined;
					}
					else {
						ev.Graphics.DrawString(GetReportText("@Inspection"), m_BoldFont, Brushes.Black, posLeft, posY);
						ev.Graphics.DrawString(GetReportText("@Parts"), m_BoldFont, Brushes.Black, posMiddle, posY);
						ev.Graphics.DrawString(GetReportText("@Defects"), m_BoldFont, Brushes.Black, posRight1, posY);
						ev.Graphics.DrawString(GetReportText("@Defect %"), m_BoldFont, Brushes.Black, posRight2, posY);
						posY = posY + 2f*m_BoldFont.GetHeight(ev.Graphics);

						bool hasNext = true;
						// this may be too slow ..... Have to go back and find the current one
						InspectionBase inspection;
						int enumInspecitonForSensor = -1;

						// When a previous page stopped in the middle of this sensor, Inspection
						// holds the last ID seen; the enumeration is replayed from the start until
						// that ID comes back, so the loop below continues with the inspection
						// after it.
						if (this.m_printReportState.Inspection.isDefined()) {

							InspectionID Empty = InspectionID.Undefined;

							while (Empty != this.m_printReportState.Inspection) {
								hasNext = InspectionManager.Instance().GetNextInspectionName( this.m_printReportState.SensorIndex, ref enumInspecitonForSensor, out inspection);
								Empty = inspection._UniqueID;
							}
						}
						// Rows are added while at least three text lines remain above the bottom
						// margin, leaving room for the blank line and the Overall row; with Bottom
						// 1000 and a 20-unit line height, rows stop once posY reaches 940.
						while (hasNext && (posY < ev.MarginBounds.Bottom - 3f*m_TextFont.GetHeight(ev.Graphics))) {
							hasNext = InspectionManager.Instance().GetNextInspectionName(this.m_printReportState.SensorIndex, ref enumInspecitonForSensor, out inspection);
							if (hasNext) {
								// The cursor is updated for every enumerated inspection, including
								// disabled ones that print no row, so a continuation page resumes
								// after the last one seen.
								this.m_printReportState.Inspection = inspection._UniqueID;
								// The enumerated entry is replaced by the current part program's
								// inspection with the same ID, whose disabled flags and name are
								// used for the row.
								InspectionManager.Instance()._CurrentPartProgram.GetInspection(inspection._UniqueID, out inspection);
								if (!inspection._InspectionDisabled && !inspection._InspectionImpliedDisabled) {

									StatisticsCommands.Instance().GetSensorRejectRate( this.m_printReportState.SensorIndex, inspection._UniqueID.ID, out rejectData);

									percentF = 0;
									if (rejectData.Total > 0) {
										percentF = 100f*rejectData.Rejected/totalParts;
									}

									if (inspection._InspectionName.Length > NameWidth) {
										ev.Graphics.DrawString(inspection._InspectionName.Substring(0, NameWidth), m_TextFont, Brushes.Black, posLeft, posY);
									}
									else {
										ev.Graphics.DrawString(inspection._InspectionName, m_TextFont, Brushes.Black, posLeft, posY);
									}
									ev.Graphics.DrawString(FormatNumber(totalParts), m_TextFont, Brushes.Black, posMiddle, posY);
									ev.Graphics.DrawString(FormatNumber(rejectData.Rejected), m_TextFont, Brushes.Black, posRight1, posY);
									ev.Graphics.DrawString(FormatNumber(percentF, "F3"), m_TextFont, Brushes.Black, posRight2, posY);
									posY = posY + m_TextFont.GetHeight(ev.Graphics);
								}
							}
						}

						// No inspections are left to print
						if(!hasNext) {
							// The Overall row is printed only after the last inspection; if the
							// page filled up first, hasNext stays true, SensorIndex is unchanged
							// and the next page continues the same sensor.
							posY = posY + m_TextFont.GetHeight(ev.Graphics);

							percentF = 0;
							if (totalParts > 0) {
								percentF = 100f*totalRejects/totalParts;
							}

							ev.Graphics.DrawString(GetReportText("@Overall"), m_TextFont, Brushes.Black, posLeft + 100, posY); 
							ev.Graphics.DrawString(FormatNumber(totalRejects), m_TextFont, Brushes.Black, posRight1, posY);
							ev.Graphics.DrawString(FormatNumber(percentF, "F3"), m_TextFont, Brushes.Black, posRight2, posY);

							// Next sensor
							this.m_printReportState.SensorIndex++;
							this.m_printReportState.Inspection = InspectionID.Undefined;
						}
					}
				}

				// Another page is requested while SensorIndex is below the sensor count; with 3
				// sensors, the page that finishes sensor 2 sets the index to 3 and ends the job.
				ev.HasMorePages = this.m_printReportState.SensorIndex < LaneConfiguration.Instance().NumberOfSensors;

			}
			catch (Exception ex) {

				if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex)) {
					throw;
				}

				ev.HasMorePages = false;
			}
		}

		private bool SensorIsEnabled(int SensorIndex) {
			// SensorIndex must be a valid index into SensorConfiguration; the Enabled flag is read
			// straight from the lane configuration.
			return LaneConfiguration.Instance().SensorConfiguration[SensorIndex].Enabled;
		}

        private string DisabledString()
        {
            // Builds the marker as a leading space followed by the localized Sensor Disabled text
            // in brackets.
            return TextHelper.Space + TextHelper.SurroundWith_Brackets(GetReportText("@Sensor Disabled"));
        }

        static private string PadLeft(string s, int columnWidth)
        {
            // After PadLeft the string is at least columnWidth long, so the separator is appended;
            // for example "42" with width 5 becomes three spaces, "42", then the separator. Longer
            // strings are kept whole, not cut.
            s = s.PadLeft(columnWidth);

            string separator = TextHelper.GetItemSeparator_semicolon(Msg.Mode.internationalized);
            if (s.Length >= columnWidth)
            {
                s += separator;
            }
            return s;
        }

        // SPC
        private void CreateSPCPrintReport(ReportConfiguration config, PrintDocument pd)
        {
            // Only SPC reports are formatted here; other report types leave the print state
            // untouched.
            if (config.ReportType == ReportType.SPCReport)
            {

                SPCReportData report = SPCReportData.Generate(config);

                FormatTarget target = new FormatTarget();

                target.FlowBuilder = new FlowBuilder();
                target.SB = new System.Text.StringBuilder(16384);

                target.PrintDocument = pd;

                // The flow builder is shared through m_printReportState so the SPC page handler
                // can lay out the text prepared here.
                this.m_printReportState.FlowBuilder = target.FlowBuilder;

                LaneConfiguration laneConfiguration = LaneConfiguration.Instance();


                // Text is measured with the printer's measurement Graphics and a font at the
                // configured SPC size; both are disposed when this block ends, so they are valid
                // only while FormatSPCCorrelationText runs.
                using (target.PrintGraphics = target.PrintDocument.PrinterSettings.CreateMeasurementGraphics())
                {
                    using (target.PrintFont = new Font(GUIElementsLib.ProjectFonts.SelmerixDefaultFontFamily, laneConfiguration.SPCReportConfiguration.PrintFontSize))
                    {
                        FormatSPCCorrelationText(config, report, target);
                    }
                }
            }
        }
	}
}
